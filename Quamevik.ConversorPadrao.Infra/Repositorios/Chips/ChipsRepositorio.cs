/*
 * Queries and updates the GRChip table and reads vehicle plates from GRVeículos through a shared
 * ServiceContext. Each public method pairs with a private script builder, passes an anonymous
 * parameter object and wraps the single returned value in a DTO. UpdateLogChip appends to a chip's
 * existing log instead of replacing it.
 */
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Interfaces;
using Quamevik.ConversorPadrao.Infra.Context;
using System.Collections.Generic;
using System.Globalization;

namespace Quamevik.ConversorPadrao.Infra.Repositorios.Chips
{
    public class ChipsRepositorio : IChipsRepositorio
    {
        private readonly ServiceContext serviceContext;

        public ChipsRepositorio(ServiceContext serviceContext)
        {
            this.serviceContext = serviceContext;
        }

        #region [ Public Methods ]

        /// <summary>
        /// Counts GRChip rows for a caller-supplied condition whose @ parameters come from param; 0
        /// is the default for an empty result.
        /// </summary>
        public QuantidadeQueryResult CountChip(string where, object param)
        {
            int quantidade = serviceContext.ExecuteScalar(ScriptCountChip(where), param).DefaultInt(0);

            return new QuantidadeQueryResult()
            {
                Quantidade = quantidade
            };
        }

        /// <summary>
        /// codChipLegado is sent as invariant-culture text because the script compares it with
        /// CodChipLegado converted to NVARCHAR. For example, 12.5 becomes "12.5" whatever the
        /// machine's decimal separator. Only converted chips match, and ORDER BY DESC puts the
        /// highest CodInterno first.
        /// </summary>
        public CodInternoQueryResult SelectCodInterno(decimal codChipLegado, string linha, string serial)
        {
            int cod = serviceContext.ExecuteScalar(ScriptSelectCodInterno(), new
            {
                CodChipLegado = codChipLegado.ToString(CultureInfo.InvariantCulture),
                Serial = serial
            }).DefaultInt(0);

            return new CodInternoQueryResult()
            {
                Cod = cod,
                Codigos = new List<string>()
            };
        }

        /// <summary>
        /// Looks up the plate by client and legacy vehicle code, returning an empty string by
        /// default when no vehicle matches.
        /// </summary>
        public PlacaVeiculoQueryResult SelectPlacaVeiculo(long codCliente, long codVeiculoLegado)
        {
            var placa = serviceContext.ExecuteScalar(ScriptSelectPlaca(), new
            {
                CodCli = codCliente,
                CodVeiculoLegado = codVeiculoLegado
            }).DefaultString("");

            return new PlacaVeiculoQueryResult()
            {
                Placa = placa
            };
        }

        /// <summary>
        /// Appends Logs to the stored LogChip text. A null stored log is treated as empty, so the
        /// first call stores Logs alone.
        /// </summary>
        public void UpdateLogChip(string Logs, long CodInterno)
        {
            serviceContext.Query(ScriptUpdateLogChip(), new
            {
                LogChip = Logs,
                CodInterno
            });
        }

        #endregion

        #region [ Private Methods ]

        private string ScriptSelectPlaca()
        {
            return @"
                SELECT Placa
                FROM GRVeículos
                WHERE Cliente = @CodCli And CodVeiculoLegado = @CodVeiculoLegado
            ";
        }

        private string ScriptUpdateLogChip()
        {
            return @"
                UPDATE GRChip
                SET LogChip = IsNull(Convert(Varchar(Max), LogChip), '') + @LogChip
                WHERE CodInterno = @CodInterno
            ";
        }

        private string ScriptCountChip(string where)
        {
            return @"
                SELECT Count(1) 
                FROM GRChip 
                WHERE " + where + @"
            ";
        }

        private string ScriptSelectCodInterno()
        {
            // CodInterno comes back as text and is parsed by DefaultInt in SelectCodInterno.
            // ISNULL on Serial lets an empty serial argument match rows whose Serial is null.
            return @"
              SELECT CONVERT(NVARCHAR(MAX), CodInterno) AS CodInterno
              FROM GRChip 
              WHERE ISNULL(CONVERTIDO, 0) = 1 
                AND ISNULL(CONVERT(NVARCHAR(MAX), CodChipLegado), '') = @CodChipLegado
                AND ISNULL(Serial, '') = @Serial
              ORDER BY GRChip.CodInterno DESC";
        }
        #endregion
    }
}
