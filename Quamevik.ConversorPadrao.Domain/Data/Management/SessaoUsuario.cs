/*
 * Keeps one process-wide user session, created lazily on the first read of Instancia and then
 * shared by every caller. Its fields are filled through setters that each return the same
 * instance, so calls can be chained, as in SetUsuario(u).SetEmail(e). Unidades stays null until
 * the first AddUnidade call allocates it, so readers must handle null before any unit is added.
 */
using System.Collections.Generic;

namespace Quamevik.ConversorPadrao.Domain.Data.Management
{
    public class SessaoUsuario
    {
        private static SessaoUsuario _sessao;
        public static SessaoUsuario Instancia { get { return _sessao ?? (_sessao = new SessaoUsuario()); } }
        public string Usuario { get; private set; }
        public string Nome { get; private set; }
        public string Email { get; private set; }
        public long CodUnidade { get; private set; }
        public List<long> Unidades { get; set; }
        public bool AdminConversor { get; private set; }

        public SessaoUsuario SetUsuario(string value)
        {
            Usuario = value;
            return this;
        }

        public SessaoUsuario SetEmail(string value)
        {
            Email = value;
            return this;
        }

        public SessaoUsuario SetUnidade(long value)
        {
            CodUnidade = value;
            return this;
        }

        public SessaoUsuario SetAdminConversor(bool value)
        {
            AdminConversor = value;
            return this;
        }

        /// <summary>
        /// Creates the list on first use and keeps duplicates, so adding 5 twice gives [5, 5].
        /// </summary>
        public SessaoUsuario AddUnidade(long value)
        {
            if (Unidades == null)
                Unidades = new List<long>();
            Unidades.Add(value);
            return this;
        }
    }
}
