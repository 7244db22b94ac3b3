/*
 * Tests that build a workbook of operation sheets, convert it into the ERP database and check the
 * written rows with SQL. Each test fills a ConversaoPlanilha with sheets from the builders below
 * and runs Converter, going through ComoAdmin whenever products or chips must be inserted. It then
 * asserts that no inconsistency was logged and queries the tables by legacy codes built from this
 * instance's cod. Every legacy code is cod plus one digit, so a LIKE pattern of cod + "_" picks
 * exactly the rows of one test. Some tests convert twice with mesmaMigracao set, so that the
 * second run updates what the first one wrote.
 */
using System;
using System.Data;
using System.Linq;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Domain.Data.Management;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using Quamevik.ConversorPadrao.Infra.Context;
using Quamevik.ConversorPadrao.Infra.Repositorios.Chips;
using Xunit;

namespace Quamevik.ConversorPadrao.Tests
{
    /// <summary>
    /// The operation sheets (products, vehicles, chips, trackers, SAC questions, vehicle services)
    /// converted with the clients they refer to. Legacy codes are numeric: the writers parse them.
    /// </summary>
    [Collection("ERP")]
    public class ConversaoExcelOperacaoTests
    {
        /// <summary>
        /// Used only to read back and seed rows. The conversions themselves go through
        /// ConversaoPlanilha.
        /// </summary>
        private readonly ServiceContext erp = new ServiceContext(ErpFixture.Conexao);
        /// <summary>
        /// Always six digits, from 100000 to 999999. The mask makes the hash non-negative, "%
        /// 900000" gives 0 to 899999 and adding 100000 lifts it, so a hash of 1234567 gives 334567
        /// + 100000 = 434567. xUnit creates a new instance for each test, so each test gets its own
        /// value.
        /// </summary>
        private readonly string cod = ((Guid.NewGuid().GetHashCode() & 0x7FFFFFFF) % 900000 + 100000).ToString();

        private DataRow[] Linhas(string sql, string parametro) =>
            erp.Query(sql, new { P = parametro }).Rows.Cast<DataRow>().ToArray();

        /// <summary>
        /// A client with only the fields these conversions need. mestre is a master client's legacy
        /// code; the vehicles test passes one to group the second client under the first.
        /// </summary>
        private static ClienteExcel Cliente(string legado, string mestre = "") =>
            new ClienteExcel { COD_PESSOA_LEGADO = legado, TIPO_CADASTRO = "C", NOME_RAZAO = "CLIENTE " + legado, ENDERECO_MONITORAMENTO = "RUA A", UF_ENDERECO_MONITORAMENTO = "SC", CLIENTE_MESTRE = mestre };

        /// <summary>
        /// With ativo "NÃO" the product comes out with Cancelado true (see
        /// Produtos_ConverteProdutosComEstoque). preco stays empty unless it is given.
        /// </summary>
        private static ProdutoExcel Produto(string legado, string ativo = "SIM", string preco = "") =>
            new ProdutoExcel { COD_PRODUTO_LEGADO = legado, DESCRICAO = "PRODUTO " + legado, UNIDADE_MEDIDA = "UN", SECAO = "SECAO", GRUPO = "GRUPO", SUB_GRUPO = "SUB", MARCA = "MARCA", ATIVO = ativo, PRECO_VENDA = preco };

        /// <summary>
        /// The plate is "Q" followed by the legacy code minus its first character, so legacy
        /// "4345673" gives plate "Q345673". That keeps plates unique per cod and lets tests predict
        /// them.
        /// </summary>
        private static VeiculoExcel Veiculo(string legado, string cliente, string valor = "0") =>
            new VeiculoExcel { COD_VEICULO_LEGADO = legado, COD_PESSOA_LEGADO = cliente, PLACA = "Q" + legado.Substring(1), VEICULO_ATIVO = "SIM", MODELO = "GOL", VALOR_VEICULO = valor };

        /// <summary>Products and chips are inserted only for an admin session; others only update.</summary>
        private static ConversaoPlanilha ComoAdmin(ConversaoPlanilha planilha, Conversao conversao, bool mesmaMigracao = false)
        {
            // SessaoUsuario is a process-wide singleton. The finally block clears the flag even
            // when Converter throws, so a later test never runs as admin by accident.
            SessaoUsuario.Instancia.SetAdminConversor(true);
            try { planilha.Converter(conversao, mesmaMigracao); } finally { SessaoUsuario.Instancia.SetAdminConversor(false); }
            return planilha;
        }

        [Fact]
        public void Produtos_ConverteProdutosComEstoque()
        {
            // Two products: an active one priced at 25 and an inactive one with no price, which
            // covers both values of Cancelado in a single run.
            var p = ComoAdmin(new ConversaoPlanilha().Aba("PRODUTOS", Produto(cod + "1", "SIM", "25"), Produto(cod + "2", "NÃO")), new Conversao { Produtos = true });

            Assert.Equal(0, p.Logs.CountInconsistencias);
            // The inner join keeps only products that have a stock row for company 1 and stock
            // type 1. Getting two rows back therefore proves that both products received that row.
            var produtos = Linhas("SELECT p.CodProduto, p.Descriçao, p.Cancelado, p.CodMarca, l.Preço FROM Produtos p JOIN LocalizaProdutos l ON l.CodProduto = p.CodProduto AND l.CodEmpresa = 1 AND l.TipoEstoque = 1 WHERE p.CodProdutoLegado LIKE @P ORDER BY p.CodProdutoLegado", cod + "_");
            Assert.Equal(2, produtos.Length);
            Assert.Equal("PRODUTO " + cod + "1", produtos[0]["Descriçao"]);
            // "SIM" maps to false and "NÃO" to true, in legacy-code order.
            Assert.Equal(new object[] { false, true }, produtos.Select(r => r["Cancelado"]));
            Assert.Equal(25m, produtos[0]["Preço"]);
            Assert.NotEqual(produtos[0]["CodProduto"], produtos[1]["CodProduto"]);
            // The second product has no price but still gets a brand code, so brand resolution
            // does not depend on the price.
            Assert.True(Convert.ToInt64(produtos[1]["CodMarca"]) > 0);
        }

        [Fact]
        public void Produtos_SobreposicaoAtualizaProdutoDaMesmaMigracao()
        {
            // The first run, as admin, inserts the product. The second run below is not admin, so
            // it can only update, and it reuses the migration with overlap allowed.
            ComoAdmin(new ConversaoPlanilha().Aba("PRODUTOS", Produto(cod + "1")), new Conversao { Produtos = true });
            var novo = Produto(cod + "1");
            novo.DESCRICAO = "PRODUTO NOVO " + cod;
            var p = new ConversaoPlanilha().Aba("PRODUTOS", novo);
            p.Converter(new Conversao { Produtos = true, PermiteSobreposicao = true }, mesmaMigracao: true);

            Assert.Equal(0, p.Logs.CountInconsistencias);
            // Exactly one row holds the new description, so the update replaced the product rather
            // than adding a second one.
            Assert.Equal(new object[] { "PRODUTO NOVO " + cod }, Linhas("SELECT Descriçao FROM Produtos WHERE CodProdutoLegado = @P", cod + "1").Select(r => r[0]));
        }

        [Fact]
        public void ProdutosInstalados_ConverteProdutosNosClientes()
        {
            // Clients, the product and the installed items convert in one run, so the installed
            // rows can find both the client and the product by legacy code.
            var p = ComoAdmin(new ConversaoPlanilha()
                .Aba("CADASTRO_PESSOAS", Cliente(cod + "1"), Cliente(cod + "2"))
                .Aba("PRODUTOS", Produto(cod + "3"))
                .Aba("PRODUTOS_INSTALADOS",
                    new ProdutoInstaladosExcel { COD_PESSOA_LEGADO = cod + "1", COD_PRODUTO_LEGADO = cod + "3", QUANTIDADE = "2", MODALIDADE = "L" },
                    new ProdutoInstaladosExcel { COD_PESSOA_LEGADO = cod + "2", COD_PRODUTO_LEGADO = cod + "3", QUANTIDADE = "1", MODALIDADE = "V" }),
                new Conversao { Clientes = true, Produtos = true, ProdutosInstalados = true });

            Assert.Equal(0, p.Logs.CountInconsistencias);
            // CorrigeLocados is joined to clients and products and filtered by the product's
            // legacy code, which gives one row per client that has the product installed.
            var locados = Linhas("SELECT c.CodClienteLegado, l.Quantidade, l.Modalidade FROM CorrigeLocados l JOIN Clientes c ON c.CodCliente = l.CodCliente JOIN Produtos p ON p.CodProduto = l.CodProduto WHERE p.CodProdutoLegado = @P ORDER BY c.CodClienteLegado", cod + "3");
            Assert.Equal(new[] { cod + "1", cod + "2" }, locados.Select(r => r["CodClienteLegado"]));
            Assert.Equal(new object[] { 2m, 1m }, locados.Select(r => r["Quantidade"]));
            Assert.Equal(new object[] { "L", "V" }, locados.Select(r => r["Modalidade"]));
        }

        [Fact]
        public void Veiculos_ConverteVeiculosEAtualizaMensalidades()
        {
            // The second client names the first as its master, which is what moves its vehicle
            // value onto the master's invoice.
            var p = new ConversaoPlanilha()
                .Aba("CADASTRO_PESSOAS", Cliente(cod + "1"), Cliente(cod + "2", cod + "1"))
                .Aba("VEICULOS_RASTREADOS", Veiculo(cod + "3", cod + "1", "50"), Veiculo(cod + "4", cod + "2", "30"));
            // Not run through ComoAdmin: clients and vehicles are written without the admin flag.
            p.Converter(new Conversao { Clientes = true, Veiculos = true });

            Assert.Equal(0, p.Logs.CountInconsistencias);
            // The inner join with ClientesGR also requires each vehicle's client to have a
            // ClientesGR row.
            var veiculos = Linhas("SELECT c.CodClienteLegado, v.Placa, v.Ativo, v.ValorVeículo FROM GRVeículos v JOIN Clientes c ON c.CodCliente = v.Cliente JOIN ClientesGR g ON g.CodCliente = c.CodCliente WHERE v.CodVeiculoLegado LIKE @P ORDER BY v.CodVeiculoLegado", cod + "_");
            Assert.Equal(new[] { cod + "1", cod + "2" }, veiculos.Select(r => r["CodClienteLegado"]));
            Assert.Equal("Q" + cod.Substring(1) + "3", veiculos[0]["Placa"]);
            Assert.Equal(30m, veiculos[1]["ValorVeículo"]);
            // The grouped client's vehicle goes onto its master's invoice value.
            var clientes = Linhas("SELECT ValorME, ValorNF FROM Clientes WHERE CodClienteLegado LIKE @P ORDER BY CodClienteLegado", cod + "_");
            // Traced: client 1 has ValorME 50 from its own vehicle and ValorNF 50 + 30 = 80, the
            // extra 30 being its grouped client's vehicle. Client 2 keeps ValorME 30 and ValorNF
            // 0.
            Assert.Equal(new object[] { 50m, 80m, 30m, 0m }, new[] { clientes[0]["ValorME"], clientes[0]["ValorNF"], clientes[1]["ValorME"], clientes[1]["ValorNF"] });
            // The histories hold the values before and after: the master's own, not its grouped client's.
            var historicos = Linhas("SELECT h.ValorAnterior, h.NovoValor, h.ValorAnteriorME, h.NovoValorME FROM ClientesHistórico h JOIN Clientes c ON c.CodCliente = h.CodCliente WHERE c.CodClienteLegado = @P AND h.NovoValor IS NOT NULL ORDER BY h.CodInterno", cod + "1");
            // The master gets three history rows. First all zeros, then 0 to 50 on both values
            // after its own vehicle, then ValorNF going from 50 to 80 while ValorME stays at 50.
            Assert.Equal(new[] { new[] { 0m, 0m, 0m, 0m }, new[] { 0m, 50m, 0m, 50m }, new[] { 50m, 80m, 50m, 50m } }, historicos.Select(r => r.ItemArray.Select(Convert.ToDecimal).ToArray()));

            // Updated in the same migration: the first vehicle stays with its client at 70, the second moves from the grouped client to it at 40.
            new ConversaoPlanilha().Aba("VEICULOS_RASTREADOS", Veiculo(cod + "3", cod + "1", "70"), Veiculo(cod + "4", cod + "1", "40"))
                .Converter(new Conversao { Veiculos = true, PermiteSobreposicao = true }, true);
            clientes = Linhas("SELECT ValorME, ValorNF FROM Clientes WHERE CodClienteLegado LIKE @P ORDER BY CodClienteLegado", cod + "_");
            // After the update client 1 holds 70 + 40 = 110 on both values. Client 2 drops to 0
            // because its vehicle now belongs to client 1, which shows the old contribution was
            // taken off.
            Assert.Equal(new object[] { 110m, 110m, 0m, 0m }, new[] { clientes[0]["ValorME"], clientes[0]["ValorNF"], clientes[1]["ValorME"], clientes[1]["ValorNF"] });
        }

        [Fact]
        public void Chips_ConverteChipsVinculadosAVeiculoECliente()
        {
            // One chip is linked to a vehicle (TIPO_VINCULO "V") and the other only to the client
            // ("C"), and both are converted in one admin run.
            var p = ComoAdmin(new ConversaoPlanilha()
                .Aba("CADASTRO_PESSOAS", Cliente(cod + "1"))
                .Aba("VEICULOS_RASTREADOS", Veiculo(cod + "2", cod + "1"))
                .Aba("CHIPS",
                    new ChipExcel { COD_CHIP_LEGADO = cod + "3", DDI = "55", DDD = "48", LINHA = "99" + cod + "3", OPERADORA = "VIVO", SERIAL = "S" + cod + "3", COD_PESSOA_LEGADO = cod + "1", COD_VEICULO_LEGADO = cod + "2", TIPO_VINCULO = "V" },
                    new ChipExcel { COD_CHIP_LEGADO = cod + "4", DDI = "55", DDD = "48", LINHA = "99" + cod + "4", OPERADORA = "VIVO", SERIAL = "S" + cod + "4", COD_PESSOA_LEGADO = cod + "1", TIPO_VINCULO = "C" }),
                new Conversao { Clientes = true, Veiculos = true, Chip = true });

            Assert.Equal(0, p.Logs.CountInconsistencias);
            // The left joins keep the client-only chip, whose vehicle column is null. Ordering by
            // serial puts the vehicle chip first.
            var chips = Linhas("SELECT c.Linha, c.LogChip, v.CodVeiculoLegado, cc.CodCliente FROM GRChip c LEFT JOIN GrVeículosChip vc ON vc.CodChip = c.CodInterno LEFT JOIN GRVeículos v ON v.CodInterno = vc.CodVeículo LEFT JOIN ClientesChip cc ON cc.CodChip = c.CodInterno WHERE c.Serial LIKE @P ORDER BY c.Serial", "S" + cod + "_");
            Assert.Equal(new[] { "99" + cod + "3", "99" + cod + "4" }, chips.Select(r => r["Linha"]));
            Assert.Equal(cod + "2", chips[0]["CodVeiculoLegado"]);
            // The vehicle link leaves a LogChip text that names the vehicle's plate, built the
            // same way as in the Veiculo builder.
            Assert.Contains("Chip vinculado ao Veículo Q" + cod.Substring(1) + "2", chips[0]["LogChip"].ToString());
            var cliente = erp.ExecuteScalar("SELECT CodCliente FROM Clientes WHERE CodClienteLegado = @P", new { P = cod + "1" });
            // The client-only chip's ClientesChip row points at the converted client's CodCliente,
            // compared as Int64 in case the two columns have different numeric types.
            Assert.Equal(Convert.ToInt64(cliente), Convert.ToInt64(chips[1]["CodCliente"]));

            // Of two converted chips with the same legacy code and serial, say 999 and 1000, the
            // highest code is taken; a log goes onto a chip that had none. Undone at the end.
            erp.StartTransaction();
            try
            {
                // The next power of ten above MAX + 1 by digit count: MAX 4821 gives 4822, which
                // has four digits, so the result is 10000 and the codes inserted are 9999 and
                // 10000. Both lie above every existing code, and they differ in length, so
                // comparing them as text would rank 9999 first.
                var maior = (long)Math.Pow(10, (Convert.ToInt64(erp.ExecuteScalar("SELECT MAX(CodInterno) FROM GRChip")) + 1).ToString().Length);
                // Each INSERT switches IDENTITY_INSERT on and back off, so that CodInterno can be
                // set explicitly inside the transaction.
                foreach (var codigo in new[] { maior - 1, maior })
                    erp.Execute("SET IDENTITY_INSERT GRChip ON; INSERT INTO GRChip (CodInterno, CodChipLegado, Serial, Convertido) VALUES (@CodInterno, @Legado, @Serial, 1); SET IDENTITY_INSERT GRChip OFF",
                        new { CodInterno = codigo, Legado = cod + "9", Serial = "S" + cod + "9" });
                var repositorio = new ChipsRepositorio(erp);
                // The lookup gets the legacy code parsed as a decimal, an empty second argument
                // and the serial. Both seeded rows match it.
                var chip = repositorio.SelectCodInterno(decimal.Parse(cod + "9"), "", "S" + cod + "9").Cod;
                Assert.Equal(maior, chip);
                // Both seeded chips were inserted without a log, so this writes the first one on
                // the chosen chip.
                repositorio.UpdateLogChip("Chip vinculado", chip);
                Assert.Equal("Chip vinculado", erp.ExecuteScalar("SELECT LogChip FROM GRChip WHERE CodInterno = @chip", new { chip }));
            }
            finally { erp.Rollback(); }
        }

        [Fact]
        public void Chips_VeiculoAtivoDaBaseComVeiculoDeCodigoNaoNumericoNaPlanilha()
        {
            // The first run puts the client and a vehicle with a numeric legacy code into the
            // database.
            new ConversaoPlanilha().Aba("CADASTRO_PESSOAS", Cliente(cod + "1")).Aba("VEICULOS_RASTREADOS", Veiculo(cod + "2", cod + "1"))
                .Converter(new Conversao { Clientes = true, Veiculos = true });
            // The second run reuses the migration. Its sheet has only a vehicle with a non-numeric
            // code, and the chip points at the numeric vehicle, which exists only in the database.
            var p = ComoAdmin(new ConversaoPlanilha()
                .Aba("VEICULOS_RASTREADOS", Veiculo("V" + cod, cod + "1"))
                .Aba("CHIPS", new ChipExcel { COD_CHIP_LEGADO = cod + "3", DDI = "55", DDD = "48", LINHA = "99" + cod + "3", OPERADORA = "VIVO", SERIAL = "S" + cod + "3", COD_PESSOA_LEGADO = cod + "1", COD_VEICULO_LEGADO = cod + "2", TIPO_VINCULO = "V" }),
                new Conversao { Veiculos = true, Chip = true }, true);

            Assert.Equal(0, p.Logs.CountInconsistencias);
            // Single() requires exactly one vehicle link, and it must be to the vehicle already in
            // the database.
            Assert.Equal(cod + "2", Linhas("SELECT v.CodVeiculoLegado FROM GRChip c JOIN GrVeículosChip vc ON vc.CodChip = c.CodInterno JOIN GRVeículos v ON v.CodInterno = vc.CodVeículo WHERE c.Serial = @P", "S" + cod + "3").Single()[0]);
        }

        [Fact]
        public void Rastreadores_ConverteRastreadoresNosVeiculos()
        {
            // Two vehicles of one client, each with its own tracker. Unlike products and chips,
            // this run does not use ComoAdmin.
            var p = new ConversaoPlanilha()
                .Aba("CADASTRO_PESSOAS", Cliente(cod + "1"))
                .Aba("VEICULOS_RASTREADOS", Veiculo(cod + "2", cod + "1"), Veiculo(cod + "3", cod + "1"))
                .Aba("RASTREADORES",
                    new RastreadorExcel { COD_RASTREADOR_LEGADO = cod + "4", ID_RASTREADOR = "R" + cod + "4", MODELO = "TK", COD_PESSOA_LEGADO = cod + "1", COD_VEICULO_LEGADO = cod + "2" },
                    new RastreadorExcel { COD_RASTREADOR_LEGADO = cod + "5", ID_RASTREADOR = "R" + cod + "5", MODELO = "TK", COD_PESSOA_LEGADO = cod + "1", COD_VEICULO_LEGADO = cod + "3" });
            p.Converter(new Conversao { Clientes = true, Veiculos = true, Rastreadores = true });

            Assert.Equal(0, p.Logs.CountInconsistencias);
            // IDChip holds the sheet's ID_RASTREADOR, so the LIKE pattern "R" + cod + "_" finds
            // both trackers.
            var rastreadores = Linhas("SELECT r.IDChip, r.CodRastreadorLegado, v.CodVeiculoLegado FROM GRRastreador r JOIN GRVeículosRastreador vr ON vr.CodRastreador = r.CodInterno JOIN GRVeículos v ON v.CodInterno = vr.CodVeículo WHERE r.IDChip LIKE @P ORDER BY r.IDChip", "R" + cod + "_");
            // ToString makes the comparison independent of the legacy column's database type.
            Assert.Equal(new[] { cod + "4", cod + "5" }, rastreadores.Select(r => r["CodRastreadorLegado"].ToString()));
            Assert.Equal(new[] { cod + "2", cod + "3" }, rastreadores.Select(r => r["CodVeiculoLegado"].ToString()));
        }

        [Fact]
        public void SacQuestoes_ConvertePerguntasDaUnidade()
        {
            // The order is "1" or "2" followed by the last three digits of cod. For cod 434567 the
            // first becomes "1567", which the assertion below checks as 1000 + 567.
            var p = new ConversaoPlanilha().Aba("SAC_QUESTOES",
                new PerguntaSacExcel { ELIMINAR = "NÃO", TIPO_AVALIACAO = "P", ORDEM_PERGUNTA = "1" + cod.Substring(3), QUESTAO = "PERGUNTA A " + cod, SIM_OU_NAO = "SIM", COD_UNIDADE = "1" },
                new PerguntaSacExcel { ELIMINAR = "NÃO", TIPO_AVALIACAO = "P", ORDEM_PERGUNTA = "2" + cod.Substring(3), QUESTAO = "PERGUNTA B " + cod, SIM_OU_NAO = "NÃO", COD_UNIDADE = "1" });
            p.Converter(new Conversao { PerguntasSAC = true });

            Assert.Equal(0, p.Logs.CountInconsistencias);
            // The "_" in the pattern matches the A and the B question, which sort in that order.
            var questoes = Linhas("SELECT TipoAvaliação, Ordem, TPSimNão, Unidade FROM SACQuestões WHERE Questão LIKE @P ORDER BY Questão", "PERGUNTA _ " + cod);
            // A SIM_OU_NAO of "SIM" is stored as TPSimNão true, and COD_UNIDADE "1" as unit 1.
            Assert.Equal(new object[] { 1000 + int.Parse(cod.Substring(3)), true, 1 }, new[] { questoes[0]["Ordem"], questoes[0]["TPSimNão"], questoes[0]["Unidade"] });
            // A SIM_OU_NAO of "NÃO" is stored as false, and TIPO_AVALIACAO "P" is kept as it is.
            Assert.Equal(new object[] { "P", false }, new[] { questoes[1]["TipoAvaliação"], questoes[1]["TPSimNão"] });
        }

        [Fact]
        public void ServicosMensaisVeiculos_ConverteServicosDosVeiculos()
        {
            // The service must exist before the run: the sheet rows name it by DESCRICAO, and the
            // query below finds it by that same description.
            InfraController.Instancia.InsertServicoAdicional("RASTREIO " + cod);
            var p = new ConversaoPlanilha()
                .Aba("CADASTRO_PESSOAS", Cliente(cod + "1"))
                .Aba("VEICULOS_RASTREADOS", Veiculo(cod + "2", cod + "1"), Veiculo(cod + "3", cod + "1"))
                .Aba("SERVICOS_MENSAIS_VEICULOS",
                    new ServicoMensalVeiculoExcel { COD_VEICULO_LEGADO = cod + "2", DESCRICAO = "RASTREIO " + cod, VALOR_MENSAL = "40" },
                    new ServicoMensalVeiculoExcel { COD_VEICULO_LEGADO = cod + "3", DESCRICAO = "RASTREIO " + cod, VALOR_MENSAL = "45" });
            p.Converter(new Conversao { Clientes = true, Veiculos = true, ServicosMensaisVeic = true });

            Assert.Equal(0, p.Logs.CountInconsistencias);
            // Joined through ServiçosAdicionais by description, so only this test's service rows
            // are returned, ordered by vehicle legacy code.
            var servicos = Linhas("SELECT v.CodVeiculoLegado, s.ValorServiço FROM GRVeículosServiçosAdicionais s JOIN GRVeículos v ON v.CodInterno = s.CodVeículo JOIN ServiçosAdicionais a ON a.CodInterno = s.CodServiço WHERE a.Descrição = @P ORDER BY v.CodVeiculoLegado", "RASTREIO " + cod);
            Assert.Equal(new[] { cod + "2", cod + "3" }, servicos.Select(r => r["CodVeiculoLegado"]));
            Assert.Equal(new object[] { 40m, 45m }, servicos.Select(r => r["ValorServiço"]));
        }
    }
}
