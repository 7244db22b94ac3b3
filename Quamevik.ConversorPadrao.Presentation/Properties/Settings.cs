/*
 * Keeps the per-user connection data as typed properties over ApplicationSettingsBase. Each getter
 * and setter indexes the base by the property's own name, so renaming a property changes its
 * storage key and values saved earlier are no longer read. Every value is user scoped and starts
 * empty, except ConectaConfig, which starts false.
 */
using System.Configuration;

namespace Quamevik.ConversorPadrao.Presentation.Properties
{
    /// <summary>
    /// Dados de conexão que o usuário salva (Service, legados); Save() grava no user.config.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        [UserScopedSetting, DefaultSettingValue("")]
        public string ServidorMoni { get => (string)this[nameof(ServidorMoni)]; set => this[nameof(ServidorMoni)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ServidorMoniInt { get => (string)this[nameof(ServidorMoniInt)]; set => this[nameof(ServidorMoniInt)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string UsuarioMoni { get => (string)this[nameof(UsuarioMoni)]; set => this[nameof(UsuarioMoni)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SenhaMoni { get => (string)this[nameof(SenhaMoni)]; set => this[nameof(SenhaMoni)] = value; }

        /// <summary>
        /// The Sigma Cloud connection view reads this on load to prefill its token box.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string TokenSigmaCloud { get => (string)this[nameof(TokenSigmaCloud)]; set => this[nameof(TokenSigmaCloud)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string TokenRemoty { get => (string)this[nameof(TokenRemoty)]; set => this[nameof(TokenRemoty)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string EmpresaLegado { get => (string)this[nameof(EmpresaLegado)]; set => this[nameof(EmpresaLegado)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string UsuarioLegado { get => (string)this[nameof(UsuarioLegado)]; set => this[nameof(UsuarioLegado)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SenhaLegado { get => (string)this[nameof(SenhaLegado)]; set => this[nameof(SenhaLegado)] = value; }

        /// <summary>
        /// Program connects with this server and the bank, user and password below only when
        /// ConectaConfig is false and this value is not empty. An empty value with ConectaConfig
        /// false counts as no saved connection.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string ServidorService { get => (string)this[nameof(ServidorService)]; set => this[nameof(ServidorService)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string BancoService { get => (string)this[nameof(BancoService)]; set => this[nameof(BancoService)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string UsuarioService { get => (string)this[nameof(UsuarioService)]; set => this[nameof(UsuarioService)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SenhaService { get => (string)this[nameof(SenhaService)]; set => this[nameof(SenhaService)] = value; }

        /// <summary>
        /// This is the Service config.ini value that Program hands to DbConnectionHandler when
        /// ConectaConfig is true. In that case the four server fields above are not read.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string ConfigService { get => (string)this[nameof(ConfigService)]; set => this[nameof(ConfigService)] = value; }

        /// <summary>
        /// The default text "False" is converted to bool when the value is first read. True makes
        /// Program ignore the server fields and use ConfigService.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ConectaConfig { get => (bool)this[nameof(ConectaConfig)]; set => this[nameof(ConectaConfig)] = value; }
    }
}
