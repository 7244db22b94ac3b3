/*
 * Looks up and deletes SAC question rows in SACQuestões through a shared ServiceContext. The
 * lookup appends a caller-built condition and collects each matching CodInterno as text. The
 * delete runs inside an explicit transaction that is committed on success and rolled back on a SQL
 * error.
 */
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios;
using Quamevik.ConversorPadrao.Infra.Context;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Quamevik.ConversorPadrao.Infra.Repositorios.PerguntasSac
{
    public class PerguntasSacRepositorio : IPerguntasSacRepositorio
    {
        private readonly ServiceContext serviceContext;

        public PerguntasSacRepositorio(ServiceContext serviceContext)
        {
            this.serviceContext = serviceContext;
        }

        #region [ Public Methods ]

        /// <summary>
        /// Adds each row's CodInterno as a string to data.Codigos in row order; parametros supplies
        /// the @ values used by the where text.
        /// </summary>
        public CodInternoQueryResult SelectValidaExistencia(string where, SelectValidaExistencia parametros)
        {
            var data = new CodInternoQueryResult();
            var lista = serviceContext.Query(ScriptSelectValidaExistencia(where), parametros);

            foreach (DataRow r in lista.Rows)
            {
                data.Codigos.Add(r["CodInterno"].DefaultString(""));
            }

            return data;
        }

        /// <summary>
        /// A SqlException triggers Rollback and is rethrown as a new exception carrying the
        /// question code and the original error text.
        /// </summary>
        public void DeletePerguntasSac(int codPergunta)
        {
            try
            {
                serviceContext.StartTransaction();
                serviceContext.Execute(ScriptDeletePerguntasSac(), new
                {
                    CodPergunta = codPergunta
                });
                serviceContext.Commit();
            }
            catch (SqlException ex)
            {
                serviceContext.Rollback();
                throw new Exception($"Erro ao deletar as Perguntas Sac com o código: {codPergunta}! {ex}.");
            }
        }

        #endregion

        #region [ Private Methods ]

        /// <summary>
        /// The where text is inserted as given after WHERE, so it must be a complete condition.
        /// </summary>
        private string ScriptSelectValidaExistencia(string where)
        {
            return @"
            SELECT CodInterno
            FROM SACQuestões 
            WHERE " + where + @"
            ";
        }

        private string ScriptDeletePerguntasSac()
        {
            return @"
            Delete From SACQuestões
            Where CodInterno = @CodPergunta
            ";
        }
        #endregion
    }
}
