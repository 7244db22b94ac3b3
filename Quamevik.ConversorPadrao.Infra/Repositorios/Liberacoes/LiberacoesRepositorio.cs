/*
 * Reads and writes release records in Liberações, and user level, password and inactive status in
 * Senhas, through a shared ServiceContext. Select methods run scalar or table queries and fill
 * DTOs with defaults when no row is found. The release methods all key on CodInterno, and
 * SelectCodUltimaLiberacao gets it as the highest code for an exact Data value. UpdateLiberacao
 * passes its input object directly, so its property names must match the script's @ parameters.
 */
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios;
using Quamevik.ConversorPadrao.Infra.Context;
using System.Data;

namespace Quamevik.ConversorPadrao.Infra.Repositorios.Liberacoes
{
    public class LiberacoesRepositorio : ILiberacoesRepositorio
    {
        private readonly ServiceContext serviceContext;

        public LiberacoesRepositorio(ServiceContext serviceContext)
        {
            this.serviceContext = serviceContext;
        }

        #region [ Public Methods ]

        /// <summary>
        /// MAX over rows with exactly this Data. With no row, MAX yields NULL and the default 0 is
        /// used; Data is compared for equality, so the time part must match too.
        /// </summary>
        public CodInternoQueryResult SelectCodUltimaLiberacao(System.DateTime data)
        {
            var cod = serviceContext.ExecuteScalar(ScriptSelectCodUltimaLiberacao(), new
            {
                Data = data
            }).DefaultLong(0);

            return new CodInternoQueryResult()
            {
                Cod = cod
            };
        }

        /// <summary>
        /// Starts from a new DTO and overwrites its fields for each row. The script's TOP 1 leaves
        /// at most one row, so an unknown code returns the DTO untouched.
        /// </summary>
        public DadosLiberacaoQueryResult SelectDadosLiberacao(long codInterno)
        {
            var data = new DadosLiberacaoQueryResult();
            var lista = serviceContext.Query(ScriptSelectDadosLiberacao(), new
            {
                CodInterno = codInterno
            });

            foreach (DataRow l in lista.Rows)
            {
                data.Liberacao = l["Ok"].DefaultBoolean(false);
                data.Usuario = l["BloqueadoPor"].DefaultString("");
                data.Mensagem = l["MensagemL"].DefaultString("");
            }

            return data;
        }

        /// <summary>
        /// Returns the user's NívelLiberação, with 0 as the default when the user is not found.
        /// </summary>
        public long SelectNivelLiberacao(string userName)
        {
            return serviceContext.ExecuteScalar(ScriptSelectNivelLiberacao(), new
            {
                UserName = userName
            }).DefaultLong(0);
        }

        /// <summary>
        /// Returns the stored Senhasis value as read, or an empty string when the user is not
        /// found.
        /// </summary>
        public string SelectPassword(string userName)
        {
            return serviceContext.ExecuteScalar(ScriptSelectPassword(), new
            {
                UserName = userName
            }).DefaultString(string.Empty);
        }

        /// <summary>
        /// Only the first row is read. A null DataDesativação becomes tomorrow's date through the
        /// default: on the 10th it yields the 11th at midnight. A missing user gets a new result
        /// with the DTO's own defaults.
        /// </summary>
        public UsuarioInativoResult SelectUsuarioInativo(string userName)
        {
            var dataTable = serviceContext.Query(ScriptSelectUsuarioInativo(), new
            {
                UserName = userName
            });

            if (dataTable.Rows.Count > 0)
            {
                var dataRow = dataTable.Rows[0];
                var result = new UsuarioInativoResult()
                {
                    DataInativacao = dataRow["DataDesativação"].DefaultDateTime(System.DateTime.Now.Date.AddDays(1)),
                    Inativo = dataRow["UsuárioInativo"].DefaultBoolean(false)
                };

                return result;
            }

            return new UsuarioInativoResult();
        }

        /// <summary>
        /// input must expose LiberacaoOk, Liberado, Bloqueado, MensagemLiberacao, DataLiberacao and
        /// CodInterno to fill the script's parameters.
        /// </summary>
        public void UpdateLiberacao(DadosLiberacaoInput input)
        {
            serviceContext.Execute(ScriptUpdateLiberacao(), input);
        }

        /// <summary>
        /// Deletes the release row whose CodInterno equals codLiberacao.
        /// </summary>
        public void DeleteLiberacao(long codLiberacao)
        {
            serviceContext.Execute(ScriptDeleteLiberacao(), new
            {
                CodInterno = codLiberacao
            });
        }

        #endregion

        #region [ Private Methods ]

        private string ScriptSelectCodUltimaLiberacao()
        {
            return @"
                SELECT MAX(CodInterno) 
                FROM Liberações 
                WHERE Data = @Data
            ";
        }

        private string ScriptSelectDadosLiberacao()
        {
            return @"
                SELECT TOP 1 Ok, BloqueadoPor, MensagemL 
                FROM Liberações 
                WHERE CodInterno = @CodInterno
            ";
        }

        private string ScriptSelectNivelLiberacao()
        {
            return @"
                SELECT NívelLiberação 
                FROM Senhas 
                WHERE Usuário = @UserName
            ";
        }

        private string ScriptSelectPassword()
        {
            return @"
                SELECT Senhasis
                FROM Senhas
                WHERE Usuário = @UserName            
            ";
        }

        private string ScriptSelectUsuarioInativo()
        {
            return @"
                SELECT DataDesativação, UsuárioInativo
                FROM Senhas
                WHERE Usuário = @UserName
            ";
        }

        private string ScriptUpdateLiberacao()
        {
            return @"
                UPDATE
                    Liberações
                SET
                    Ok = @LiberacaoOk,
                    LiberadoPor = @Liberado,
                    BloqueadoPor = @Bloqueado,
                    MensagemL = @MensagemLiberacao,
                    DataLiberação = @DataLiberacao
                WHERE
                    CodInterno = @CodInterno
            ";
        }

        private string ScriptDeleteLiberacao()
        {
            return @"
                DELETE Liberações 
                WHERE CodInterno = @CodInterno
            ";
        }
        #endregion
    }
}
