/*
 * Turns one spreadsheet row into a client contact. It resolves the client code from the legacy
 * person code, copies the contact fields as they are, and converts the birth date through
 * DefaultDateTime. The contact is written by Update or Insert depending on whether updates are
 * allowed. The method returns a short "Cliente: code - name" summary for the conversion log.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using System;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    public static class ClientesContatosExcel
    {
        /// <summary>
        ///     Gera Insert's na tabela de contatos dos clientes (ProspectsContatos)
        /// </summary>
        public static string ConvertClientesContatosExcel(ContatosExcel drw, string sprTableName, int sprTableLine, bool permiteAtualizacao, long unidade)
        {
            try
            {
                var controller = InfraController.Instancia;

                ProspectsContatos clientsContacts = new ProspectsContatos
                {
                    CodCliente = controller.SelectCodCliente(drw.COD_PESSOA_LEGADO.DefaultString(), unidade, permiteAtualizacao, true).DefaultString(""),
                    Nome = drw.NOME,
                    Fone1 = drw.FONE_1,
                    Fone2 = drw.FONE_2,
                    Celular = drw.CELULAR,
                    Fax = drw.FAX,
                    Email = drw.EMAIL,
                    Skype = drw.SKYPE,
                    Setor = drw.SETOR,
                    Funcao = drw.FUNCAO,
                    Nascimento = drw.NASCIMENTO.DefaultDateTime(),
                    Observacoes = drw.OBSERVACOES,
                    CodMigracao = InfraController.IdMigracao.Item1
                };

                #region Validar se permite Update

                if (permiteAtualizacao)
                {
                    // With updates allowed, the match is on CodCliente and Nome, so each row
                    // overwrites only the client's contact of the same name.
                    controller.PersistService(TabelasServiceEnum.ProspectContatos, clientsContacts, OperacaoDbEnum.Update, "CodCliente = @CodCliente And Nome = @Nome");
                }
                else
                {
                    // Without updates, every row is sent as an Insert with no check for an
                    // existing contact of the same name.
                    controller.PersistService(TabelasServiceEnum.ProspectContatos, clientsContacts, OperacaoDbEnum.Insert);
                }

                #endregion

                return $"Cliente: {clientsContacts.CodCliente} - {clientsContacts.Nome}";
            }
            catch (Exception e)
            {
                // Any failure, including the client lookup, is rethrown with the sheet name and
                // row so the failing row can be found; only the inner message is kept.
                throw new Exception($"Erro ao converter {sprTableName} Linha: {sprTableLine}!\r\n{e.Message}");
            }
        }
    }
}
