/*
 * Each public method pairs one Script method with one call on the injected context and passes an
 * anonymous object whose property names match the @ names in the SQL. The WHERE-based scripts
 * instead take condition text and a parameter object from the caller. Row queries read only the
 * first row, and when no row is found they return a newly constructed result object. Every command
 * runs on the shared context, so these calls join any transaction that context has open.
 */
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios;
using Quamevik.ConversorPadrao.Infra.Context;

namespace Quamevik.ConversorPadrao.Infra.Repositorios.Veiculos
{
    /// <summary>
    /// Reads and updates vehicle values and client billing settings through a shared
    /// ServiceContext.
    /// </summary>
    public class VeiculosRepositorio : IVeiculosRepositorio
    {
        /// <summary>
        /// Shared with whatever else holds the same context; this class never opens, commits or
        /// disposes it.
        /// </summary>
        private readonly ServiceContext serviceContext;

        #region Script
        public string ScriptInsertClientesGR()
        {
            var comando = @"
                INSERT INTO ClientesGR (CodCliente, UsaGR, PossuiParticulares) 
                VALUES (@CodCli, 1, 1)
            ";

            return comando;
        }

        public string ScriptSelectDadosFaturamento()
        {
            var comando = @"
                SELECT Empresa, TipoFaturamento, DiaVencimento, PrimeiroFaturamento, Modalidade
                FROM Clientes 
                WHERE CodCliente = @CodCli
            ";

            return comando;
        }

        /// <summary>
        /// The accented column names must match the keys read in SelectValor exactly.
        /// </summary>
        public string ScriptSelectValor()
        {
            var comando = @"
                SELECT ValorVeículo, ValorLocação, Cliente
                FROM GRVeículos
                WHERE Placa = @Placa
            ";

            return comando;
        }

        /// <summary>
        /// Reads only the client code for a plate, using the same table and filter as
        /// ScriptSelectValor.
        /// </summary>
        private string ScriptSelectCodCliente()
        {
            var comando = @"
                SELECT Cliente
                FROM GRVeículos 
                WHERE Placa = @Placa
            ";

            return comando;
        }

        public string ScriptUpdateClientesGR()
        {
            var comando = @"
                UPDATE ClientesGR 
                SET UsaGR = @Ativo
                WHERE CodCliente = @CodCli
            ";

            return comando;
        }

        /// <summary>
        /// The where text is placed after WHERE as given, so it must be a complete condition whose
        /// @ names are supplied by the param object passed with it.
        /// </summary>
        public string ScriptSelectCodInterno(string where)
        {
            var comando = @"
                SELECT CodInterno
                FROM GRVeículos
                WHERE " + where + @"
            ";

            return comando;
        }
        
        /// <summary>
        /// Uses the same where handling as ScriptSelectCodInterno; COUNT(1) returns a single row,
        /// which is read with ExecuteScalar.
        /// </summary>
        private string ScriptCountVeiculos(string where)
        {
            var comando = @"
                SELECT COUNT (1)
                FROM GRVeículos
                WHERE " + where + @"
            ";

            return comando;
        }

        private string ScriptGravaLogProdutos()
        {
            var comando = @"
                INSERT INTO Produtos_Log (CodProduto, Similar, CodFabricante, CodMarca, Conversao, Descriçao, DescriçaoNF, CodSecao, CodGrupo,
				    CodSubGrupo, Unidade, PreçoAnterior, Alteraçao, Preço, Estoque, Custo, DataCadastro, Localiza1, Localiza2,
				    Localiza3, VendaNegativa, Minimo, Maximo, Classe, Aplicaçao, Lucro, Foto, Cancelado, CustoReposição, 
				    CustoGerencial, CustoMédio, ICMSEntrada, ICMSSaída, SituaçãoTributária,	SubstituiçãoTributária,
				    CodSituaçãoTributária, IPI, ItemGeral, ReduçãoICMSVenda, MasterGrade, TipoMoeda, PreçoDolar, CustoDolar,
				    ProdutoKit, Etiqueta, CobraLocado, Pontos, Lucro2, CodUnidade, ComissãoProduto, SemDevolução, NCM, CSOSN, 
				    CodigoBarras, MovEstoque, PercentualImposto, OcultaInventário, AcréscimoInstalação, AcréscimoMensal,
				    CodigoViaseg, CEST, GrupoOrçamento, ControlaRastreabilidade, CSTNContr, CSOSNNContr, UnidadesExcessões,
				    TributaçãoMonofásicaPisCofins, DescrAlternativa, NãoEnviarAssistência, DiferimentoICMSVenda, SemGETIN,
				    IsentoFCP, ScTTD212, CodCategoria)
                SELECT CodProduto, Similar, CodFabricante, CodMarca, Conversao, Descriçao, DescriçaoNF, CodSecao, CodGrupo,
				    CodSubGrupo, Unidade, PreçoAnterior, Alteraçao, Preço, Estoque, Custo, DataCadastro, Localiza1, Localiza2,
				    Localiza3, VendaNegativa, Minimo, Maximo, Classe, Aplicaçao, Lucro, Foto, Cancelado, CustoReposição, 
				    CustoGerencial, CustoMédio, ICMSEntrada, ICMSSaída, SituaçãoTributária,	SubstituiçãoTributária,
				    CodSituaçãoTributária, IPI, ItemGeral, ReduçãoICMSVenda, MasterGrade, TipoMoeda, PreçoDolar, CustoDolar,
				    ProdutoKit, Etiqueta, CobraLocado, Pontos, Lucro2, CodUnidade, ComissãoProduto, SemDevolução, NCM, CSOSN, 
				    CodigoBarras, MovEstoque, PercentualImposto, OcultaInventário, AcréscimoInstalação, AcréscimoMensal,
				    CodigoViaseg, CEST, GrupoOrçamento, ControlaRastreabilidade, CSTNContr, CSOSNNContr, UnidadesExcessões,
				    TributaçãoMonofásicaPisCofins, DescrAlternativa, NãoEnviarAssistência, DiferimentoICMSVenda, SemGETIN,
				    IsentoFCP, ScTTD212, CodCategoria
                FROM Produtos
                WHERE CodProduto = @CodProduto
            ";

            return comando;
        }

        private string ScriptUpdateLogProdutos()
        {
            var comando = @"
                UPDATE 
                    Produtos_Log
                SET 
                    UsuárioGravação = @usuario, 
                    DataHora = GetDate()
                WHERE 
                    CodInterno = (SELECT TOP(1) CodInterno From Produtos_Log ORDER BY CodInterno Desc)
            ";

            return comando;
        }
        #endregion

        public VeiculosRepositorio(ServiceContext serviceContext)
        {
            this.serviceContext = serviceContext;
        }

        #region Query

        /// <summary>
        /// Wraps the scalar count, converted with DefaultInt, in a QuantidadeQueryResult.
        /// </summary>
        public QuantidadeQueryResult CountVeiculos(string where, object param)
        {
            var retorno = new QuantidadeQueryResult()
            {
                Quantidade = serviceContext.ExecuteScalar(ScriptCountVeiculos(where), param).DefaultInt()
            };

            return retorno;
        }

        /// <summary>
        /// codCliente is a long, so it binds as BigInt and a value of 0 is sent as 0, not NULL.
        /// </summary>
        public void InsertClientesGR(long codCliente)
        {
            serviceContext.Execute(ScriptInsertClientesGR(), new { CodCli = codCliente });
        }

        /// <summary>
        /// When several vehicles match the where text, ExecuteScalar gives the CodInterno of the
        /// first row only.
        /// </summary>
        public CodInternoQueryResult SelectCodInternoVeiculo(string where, object param)
        {
            var retorno = new CodInternoQueryResult()
            {
                Cod = serviceContext.ExecuteScalar(ScriptSelectCodInterno(where), param).DefaultLong()
            };

            return retorno;
        }

        /// <summary>
        /// The column names read here must match the SELECT list of ScriptSelectDadosFaturamento.
        /// </summary>
        public FaturamentoDadosCliQueryResult SelectDadosFaturamento(long codCliente)
        {
            var dataTable = serviceContext.Query(ScriptSelectDadosFaturamento(), new { CodCli = codCliente });

            if (dataTable.Rows.Count > 0)
            {
                var dataRow = dataTable.Rows[0];

                var retorno = new FaturamentoDadosCliQueryResult()
                {
                    Empresa = dataRow["Empresa"].DefaultLong(),
                    TipoFaturamento = dataRow["TipoFaturamento"].DefaultLong(),
                    DiaVencimento = dataRow["DiaVencimento"].DefaultInt(),
                    PrimeiroFaturamento = dataRow["PrimeiroFaturamento"].DefaultDateTime(),
                    Modalidade = dataRow["Modalidade"].DefaultString(),
                };

                return retorno;
            }

            return new FaturamentoDadosCliQueryResult();
        }

        /// <summary>
        /// An empty placa is sent as NULL by AddParameters, and Placa = NULL matches no row under
        /// SQL Server's default ANSI_NULLS setting, so that case returns the empty result.
        /// </summary>
        public ValoresVeiculoQueryResult SelectValor(string placa)
        {
            var dataTable = serviceContext.Query(ScriptSelectValor(), new { Placa = placa });

            if (dataTable.Rows.Count > 0)
            {
                var dataRow = dataTable.Rows[0];

                var retorno = new ValoresVeiculoQueryResult()
                {
                    ValorVeiculo = dataRow["ValorVeículo"].DefaultDecimal(),
                    ValorLocacao = dataRow["ValorLocação"].DefaultDecimal(),
                    CodCliente = dataRow["Cliente"].DefaultLong()
                };

                return retorno;
            }

            return new ValoresVeiculoQueryResult();
        }

        public void UpdateClientesGR(int ativo, long codCliente)
        {
            serviceContext.Execute(ScriptUpdateClientesGR(), new { Ativo = ativo, CodCli = codCliente });
        }

        #endregion
    }

}
