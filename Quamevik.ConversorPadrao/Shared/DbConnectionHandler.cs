using Quamevik.ServiceTools;
using Quamevik.SysUtils.IO;
using System;
using System.Configuration;
using System.Data.SqlClient;

namespace Quamevik.ConversorPadrao.Shared
{
    public static class DbConnectionHandler
    {
        public static bool ArquivoConfiguracaoValido(string caminho)
        {
            IniFile config = new IniFile(caminho);
            return !string.IsNullOrWhiteSpace(config.IniReadValue("Banco de Dados", "Servidor"))
                && !string.IsNullOrWhiteSpace(config.IniReadValue("Banco de Dados", "Banco"))
                && !string.IsNullOrWhiteSpace(config.IniReadValue("Banco de Dados", "Usuário"))
                && !string.IsNullOrWhiteSpace(config.IniReadValue("Banco de Dados", "Senha"));
        }

        /// <summary>
        /// Obtem a string de conexao com o banco do ERP a partir do config. se vier de caminho
        /// </summary>
        /// <param name="caminhoConfig"></param>
        /// <returns></returns>
        public static string ObterStringConexao(string caminhoConfig)
        {
            IniFile config = new IniFile(caminhoConfig);

            SqlConnectionStringBuilder conn = new SqlConnectionStringBuilder
            {
                DataSource = ObterValorConfigurador(config.IniReadValue("Banco de Dados", "Servidor")),
                InitialCatalog = ObterValorConfigurador(config.IniReadValue("Banco de Dados", "Banco")),
                UserID = ObterValorConfigurador(config.IniReadValue("Banco de Dados", "Usuário")),
                Password = ObterValorConfigurador(config.IniReadValue("Banco de Dados", "Senha")),
                MultipleActiveResultSets = true,
                ConnectTimeout = 0
            };

            return conn.ToString();
        }

        /// <summary>
        /// Monta a string de conexao a partir dos dados informados
        /// </summary>
        /// <param name="servidor"></param>
        /// <param name="banco"></param>
        /// <param name="usuario"></param>
        /// <param name="senha"></param>
        /// <returns></returns>
        public static string ObterStringConexao(string servidor, string banco, string usuario, string senha)
        {
            SqlConnectionStringBuilder conn = new SqlConnectionStringBuilder
            {
                DataSource = servidor,
                InitialCatalog = banco,
                UserID = usuario,
                Password = senha,
                PersistSecurityInfo = true
            };

            return conn.ToString();
        }

        /// <summary>
        /// Obtem o nome do banco de dados do ERP a partir do config.
        /// </summary>
        /// <param name="caminhoConfig"></param>
        /// <returns></returns>
        public static string ObterNomeDb(string caminhoConfig)
        {
            return ObterValorConfigurador(new IniFile(caminhoConfig).IniReadValue("Banco de Dados", "Banco"));
        }

        /// <summary>
        /// Verifica se o valor informado eh criptografado, e caso for retorna no formato descriptografado.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ObterValorConfigurador(string value)
        {
            if (value.Contains("$#"))
            {
                return Seguranca.Decripty(value.Replace("$#", string.Empty));
            }
            else
            {
                return value;
            }
        }

        public static Configuration GetConfiguration()
        {
            var exeMap = new ExeConfigurationFileMap
            {
                ExeConfigFilename = AppDomain.CurrentDomain.BaseDirectory + $"Application.config"
            };

            return ConfigurationManager.OpenMappedExeConfiguration(exeMap, ConfigurationUserLevel.None);
        }

        public static string GetConfigKey(string key)
        {
            Configuration ConfigFile = GetConfiguration();

            if (ConfigFile.AppSettings.Settings[key] == null)
            {
                ConfigFile.AppSettings.Settings.Add(key, string.Empty);
                ConfigFile.Save(ConfigurationSaveMode.Minimal);
            }

            return ConfigFile.AppSettings.Settings[key].Value;
        }
    }
}
