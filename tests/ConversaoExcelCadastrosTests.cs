/*
 * Integration tests that fill spreadsheet tabs in memory through ConversaoPlanilha, run Converter
 * with a Conversao whose flags pick the jobs, and then check the result by querying the ERP
 * database through ServiceContext. Each test makes fresh legacy codes, partitions and service
 * names, so rows from earlier runs in the shared database never match its queries. Clients are
 * always converted first, in the same call or an earlier one, because services, keys, bills and
 * contacts are looked up by COD_PESSOA_LEGADO. A second Converter call with PermiteSobreposicao
 * and a true argument exercises update mode. The admin flag on SessaoUsuario is process-wide
 * state, so it is reset in finally.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using Quamevik.ConversorPadrao.Domain.Data.Management;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using Quamevik.ConversorPadrao.Infra.Context;
using Xunit;

namespace Quamevik.ConversorPadrao.Tests
{
    /// <summary>Jobs 10–14 and 20: the client sheets converted as the conversion view runs them.</summary>
    [Collection("ERP")]
    public class ConversaoExcelCadastrosTests
    {
        /// <summary>
        /// A new ServiceContext is built on the fixture's connection for each test instance; the
        /// "ERP" collection keeps these tests from running in parallel with one another against the
        /// same database.
        /// </summary>
        private readonly ServiceContext erp = new ServiceContext(ErpFixture.Conexao);

        /// <summary>
        /// "L" plus the first 9 hex digits of a new GUID, a 10-character code such as "L3f2a9c0b1",
        /// so every call gives a legacy code that no earlier run has used.
        /// </summary>
        private static string Codigo() => "L" + Guid.NewGuid().ToString("N").Substring(0, 9);

        /// <summary>
        /// Builds a minimal type "C" client row with a monitoring address that is not invoiced in
        /// batch; callers override name, document and UF to tell the rows apart in ordered queries.
        /// </summary>
        private static ClienteExcel Cliente(string legado, string nome = "Ana Souza", string cpf = "52998224725", string uf = "SC") => new ClienteExcel
        {
            COD_PESSOA_LEGADO = legado, TIPO_CADASTRO = "C", NOME_RAZAO = nome, CNPJ_CPF = cpf, ENDERECO_MONITORAMENTO = "Rua das Flores",
            NUM_ENDERECO_MONITORAMENTO = "10", CIDADE_ENDERECO_MONITORAMENTO = "Joinville", UF_ENDERECO_MONITORAMENTO = uf, FATURA_EM_LOTE = "NÃO"
        };

        /// <summary>
        /// Parameters are passed as an anonymous object whose property names match the @ names in
        /// the SQL.
        /// </summary>
        private DataTable Consulta(string sql, object parametros) => erp.Query(sql, parametros);

        /// <summary>
        /// Reads the first column of the first row, so it throws when no client has that legacy
        /// code, for example when the client row was rejected.
        /// </summary>
        private string CodCliente(string legado) => Consulta("SELECT CodCliente FROM Clientes WHERE CodClienteLegado = @legado", new { legado }).Rows[0][0].ToString();

        [Fact]
        public void CadastroPessoas_ConverteClientesNoModoAtualizacao()
        {
            // Both codes are new, so in update mode the clients are inserted, not matched against
            // existing rows.
            string a = Codigo(), b = Codigo();
            // A modality of blanks is an empty modality; b is invoiced in batch under a billing
            // type the ERP does not have yet.
            var ana = Cliente(a);
            ana.MODALIDADE = " ";
            var lote = Cliente(b, "Bruno Lima", "11144477735", "PR");
            lote.FATURA_EM_LOTE = "SIM";
            // Appending the unique code makes the billing type name new to the ERP, so the join
            // below passes only if conversion creates the type and links the client to it.
            lote.TIPO_FATURAMENTO = "FATURAMENTO " + b;
            lote.COD_EMPRESA_FATURAMENTO_LOTE = "1";
            lote.DIA_VENCIMENTO = "10";
            lote.DATA_INICIO_MONITORAMENTO = new DateTime(2024, 1, 1);
            var resultado = new ConversaoPlanilha().Aba("CADASTRO_PESSOAS", ana, lote)
                .Converter(new Conversao { Clientes = true, PermiteSobreposicao = true });

            // Both rows convert, including the one whose modality holds only a blank.
            Assert.Equal(2, resultado.ClientesConverted);
            // Single passes only if exactly one row joins: the new billing type exists and client
            // b points to it.
            Assert.Single(Consulta("SELECT t.CodTipoFaturamento FROM TiposFaturamento t JOIN Clientes c ON c.TipoFaturamento = t.CodTipoFaturamento WHERE t.TipoFaturamento = @tipo AND c.CodClienteLegado = @b", new { tipo = lote.TIPO_FATURAMENTO, b }).Rows);
            // ORDER BY Nome puts Ana Souza in row 0 and Bruno Lima in row 1.
            var linhas = Consulta("SELECT CodCliente, Nome, CGCCPF, Estado, Unidade, UsuárioCadastro FROM Clientes WHERE CodClienteLegado IN (@a, @b) ORDER BY Nome", new { a, b });
            Assert.Equal(2, linhas.Rows.Count);
            // Skip(1).Take(3) drops CodCliente and compares Nome, CGCCPF and Estado; the digits
            // 52998224725 are stored formatted as 529.982.247-25.
            Assert.Equal(new object[] { "Ana Souza", "529.982.247-25", "SC" }, linhas.Rows[0].ItemArray.Skip(1).Take(3));
            Assert.Equal(new object[] { "Bruno Lima", "111.444.777-35", "PR" }, linhas.Rows[1].ItemArray.Skip(1).Take(3));
            foreach (DataRow cliente in linhas.Rows)
            {
                // Each converted client gets unit 1, the fixed conversion user label and exactly
                // one contract row.
                Assert.Equal(1, Convert.ToInt32(cliente["Unidade"]));
                Assert.Equal("CONVERTE - PLANILHA PADRÃO", cliente["UsuárioCadastro"]);
                Assert.Equal(1, Convert.ToInt32(erp.ExecuteScalar("SELECT COUNT(*) FROM ClientesContratos WHERE CodCliente = @c", new { c = cliente["CodCliente"] })));
            }
        }

        [Fact]
        public void ServicosMensais_SomaMensalidadesNosClientes()
        {
            // A master's legacy code is numeric, as the ERP's ClienteMestre.
            string a = (Guid.NewGuid().GetHashCode() & 0x7FFFFFF).ToString(), b = Codigo(), c = Codigo(), extra = "SERVIÇO " + Codigo();
            var agrupado = Cliente(c, "Carla Melo", "39053344705");
            // Carla's row points at Ana's legacy code, making Ana the master of a group.
            agrupado.CLIENTE_MESTRE = a;
            new ConversaoPlanilha().Aba("CADASTRO_PESSOAS", Cliente(a), Cliente(b, "Bruno Lima", "11144477735"), agrupado)
                .Aba("SERVICOS_MENSAIS",
                    new ServicoMensalExcel { COD_PESSOA_LEGADO = a, DESCRICAO = "*MONITORAMENTO PADRÃO", VALOR_MENSAL = "100", QUANTIDADE = "1" },
                    new ServicoMensalExcel { COD_PESSOA_LEGADO = a, DESCRICAO = "*COMODATO PADRÃO", VALOR_MENSAL = "30", QUANTIDADE = "1" },
                    new ServicoMensalExcel { COD_PESSOA_LEGADO = b, DESCRICAO = "*MONITORAMENTO PADRÃO", VALOR_MENSAL = "55.5", QUANTIDADE = "1" },
                    new ServicoMensalExcel { COD_PESSOA_LEGADO = b, DESCRICAO = extra, VALOR_MENSAL = "20", QUANTIDADE = "2" },
                    new ServicoMensalExcel { COD_PESSOA_LEGADO = c, DESCRICAO = "*MONITORAMENTO PADRÃO", VALOR_MENSAL = "10", QUANTIDADE = "1" })
                .Converter(new Conversao { Clientes = true, ServicosMensais = true });

            // Ordered by name: Ana (a), Bruno (b), Carla (c).
            var valores = Consulta("SELECT ValorME, ValorComodato, ValorNF FROM Clientes WHERE CodClienteLegado IN (@a, @b, @c) ORDER BY Nome", new { a, b, c });
            // The grouped client's monitoring goes onto its master's invoice value.
            Assert.Equal(new[] { 100m, 30m, 110m }, valores.Rows[0].ItemArray.Select(Convert.ToDecimal));
            // Bruno's 55.5 monitoring is both ValorME and ValorNF; his extra service of 2 × 20
            // adds to neither, and he has no loan value.
            Assert.Equal(new[] { 55.5m, 0m, 55.5m }, valores.Rows[1].ItemArray.Select(Convert.ToDecimal));
            Assert.Equal(10m, Convert.ToDecimal(valores.Rows[2]["ValorME"]));
            // The extra service name is new, so the service catalogue must end up with exactly one
            // entry for it.
            Assert.Equal(1, Convert.ToInt32(erp.ExecuteScalar("SELECT COUNT(*) FROM ServiçosAdicionais WHERE Descrição = @extra", new { extra })));

            // As admin, in update mode, a service the client already has is updated and its other services stay.
            string d = Codigo(), outro = "SERVIÇO " + Codigo();
            // The admin flag changes how update mode treats existing services; finally resets it
            // so a failing assertion cannot leave later tests running as admin.
            SessaoUsuario.Instancia.SetAdminConversor(true);
            try
            {
                // First run creates client d with the new service at 10 and the already existing
                // extra service at 20.
                new ConversaoPlanilha().Aba("CADASTRO_PESSOAS", Cliente(d))
                    .Aba("SERVICOS_MENSAIS", new ServicoMensalExcel { COD_PESSOA_LEGADO = d, DESCRICAO = outro, VALOR_MENSAL = "10", QUANTIDADE = "1" }, new ServicoMensalExcel { COD_PESSOA_LEGADO = d, DESCRICAO = extra, VALOR_MENSAL = "20", QUANTIDADE = "1" })
                    .Converter(new Conversao { Clientes = true, ServicosMensais = true });
                // Second run has only the services tab, raising the first service from 10 to 30;
                // the extra service is absent from this sheet.
                new ConversaoPlanilha().Aba("SERVICOS_MENSAIS", new ServicoMensalExcel { COD_PESSOA_LEGADO = d, DESCRICAO = outro, VALOR_MENSAL = "30", QUANTIDADE = "1" })
                    .Converter(new Conversao { ServicosMensais = true, PermiteSobreposicao = true }, true);
            }
            finally { SessaoUsuario.Instancia.SetAdminConversor(false); }
            // Ordered by value, so the expected order is extra at 20, then the updated service at
            // 30.
            var servicos = Consulta("SELECT a.Descrição, s.ValorServiço FROM ClientesServiçosAdicionais s JOIN ServiçosAdicionais a ON a.CodInterno = s.CodServiço WHERE s.CodCliente = @c ORDER BY s.ValorServiço", new { c = CodCliente(d) });
            // Flattening each row into description and decimal gives four items; a third row or a
            // value still at 10 would fail the comparison.
            Assert.Equal(new object[] { extra, 20m, outro, 30m }, servicos.Rows.Cast<DataRow>().SelectMany(r => new[] { r[0], Convert.ToDecimal(r[1]) }));
        }

        [Fact]
        public void ServicosMensais_AdminAtualizandoTrocaOServicoDoCliente()
        {
            // Two new service names: the first run gives the client the old one, the second run
            // the new one.
            string a = Codigo(), antigo = "SERVIÇO " + Codigo(), novo = "SERVIÇO " + Codigo();
            SessaoUsuario.Instancia.SetAdminConversor(true);
            try
            {
                // The first run creates the client and attaches the old service at 20.
                new ConversaoPlanilha().Aba("CADASTRO_PESSOAS", Cliente(a))
                    .Aba("SERVICOS_MENSAIS", new ServicoMensalExcel { COD_PESSOA_LEGADO = a, DESCRICAO = antigo, VALOR_MENSAL = "20", QUANTIDADE = "1" })
                    .Converter(new Conversao { Clientes = true, ServicosMensais = true });
                // Second run, as admin in update mode, sends only the new service at 35.
                new ConversaoPlanilha().Aba("SERVICOS_MENSAIS", new ServicoMensalExcel { COD_PESSOA_LEGADO = a, DESCRICAO = novo, VALOR_MENSAL = "35", QUANTIDADE = "1" })
                    .Converter(new Conversao { ServicosMensais = true, PermiteSobreposicao = true }, true);
            }
            finally { SessaoUsuario.Instancia.SetAdminConversor(false); }

            // The client's former service gives way to the spreadsheet's, not a second row beside it.
            var servicos = Consulta("SELECT s.Descrição, c.ValorServiço FROM ClientesServiçosAdicionais c JOIN ServiçosAdicionais s ON s.CodInterno = c.CodServiço WHERE c.CodCliente = @c", new { c = CodCliente(a) });
            // Exactly one row is expected; the value is formatted "0" so 35.00 compares as "35".
            Assert.Equal(new[] { novo + "|35" }, servicos.Rows.Cast<DataRow>().Select(r => r[0] + "|" + Convert.ToDecimal(r[1]).ToString("0")));
        }

        [Fact]
        public void ChavesMonitoramento_VinculaChavesAosClientes()
        {
            // Skipping the leading "L" and taking five characters gives a partition such as
            // "3F2A9" that isolates this test's keys.
            string a = Codigo(), b = Codigo(), particao = Codigo().Substring(1, 5).ToUpper();
            new ConversaoPlanilha().Aba("CADASTRO_PESSOAS", Cliente(a), Cliente(b, "Bruno Lima", "11144477735"))
                .Aba("CHAVES_MONITORAMENTO",
                    new ChaveExcel { COD_PESSOA_LEGADO = a, CHAVE = "12", PARTICAO = particao, EMPRESA_SISTEMA_MONITORAMENTO = "1" },
                    new ChaveExcel { COD_PESSOA_LEGADO = a, CHAVE = "345", PARTICAO = particao, EMPRESA_SISTEMA_MONITORAMENTO = "1" },
                    new ChaveExcel { COD_PESSOA_LEGADO = b, CHAVE = "6789", PARTICAO = particao, EMPRESA_SISTEMA_MONITORAMENTO = "1" })
                .Converter(new Conversao { Clientes = true, Chaves = true });

            var chaves = Consulta("SELECT CodCliente, Chave, EmpresaSigma FROM Chaves WHERE Partição = @particao ORDER BY Chave", new { particao });
            // Keys are left-padded to four digits: "12" becomes "0012", "345" becomes "0345", and
            // "6789" stays as it is.
            Assert.Equal(new[] { "0012", "0345", "6789" }, chaves.Rows.Cast<DataRow>().Select(r => r["Chave"].ToString()));
            // The first two keys belong to client a and the third to b, matching the sheet rows.
            Assert.Equal(new[] { CodCliente(a), CodCliente(a), CodCliente(b) }, chaves.Rows.Cast<DataRow>().Select(r => r["CodCliente"].ToString()));
            // The client's key list joins its padded keys with "/" in the order they are stored.
            Assert.Equal("0012/0345", erp.ExecuteScalar("SELECT ListaChaves FROM Clientes WHERE CodClienteLegado = @a", new { a }));
        }

        [Fact]
        public void ChavesMonitoramento_EmpresaParceiraComIntegracaoNaUnidade()
        {
            string a = Codigo(), particao = Codigo().Substring(1, 5).ToUpper();
            // Registers monitoring company 7 as a partner on unit 1 with a limit of 4 digits, the
            // setting the second key row breaks.
            erp.Execute("INSERT INTO ConexãoSigma (IdSigma, Unidade, QtDigitosSigma, ParceiraIris) VALUES (70, 1, 4, 7)");
            // The client is converted in its own run, so the key run below needs only the Chaves
            // flag.
            new ConversaoPlanilha().Aba("CADASTRO_PESSOAS", Cliente(a)).Converter(new Conversao { Clientes = true });
            // The second key passes the partner's limit of 4 digits.
            var planilha = new ConversaoPlanilha().Aba("CHAVES_MONITORAMENTO", new ChaveExcel { COD_PESSOA_LEGADO = a, CHAVE = "12", PARTICAO = particao, EMPRESA_SISTEMA_MONITORAMENTO = "7" },
                new ChaveExcel { COD_PESSOA_LEGADO = a, CHAVE = "12345", PARTICAO = particao, EMPRESA_SISTEMA_MONITORAMENTO = "7" });
            planilha.Converter(new Conversao { Chaves = true }, mesmaMigracao: true);

            // Each reason's first three items are tab, data row and column; only the second key
            // row, "12345", is rejected.
            Assert.Equal(new[] { "CHAVES_MONITORAMENTO/2/CHAVE" }, planilha.Motivos().Select(m => string.Join("/", m.Take(3))));
            // The four-digit-or-shorter key is still converted and linked to the client despite
            // the rejected row.
            Assert.Equal(CodCliente(a), erp.ExecuteScalar("SELECT CodCliente FROM Chaves WHERE Partição = @particao", new { particao }).ToString());
        }

        [Fact]
        public void ContasReceber_ConverteDuplicatasDosClientes()
        {
            var a = Codigo();
            // Both bills share number 501 and differ in installment; the second one is fully paid
            // on 2024-03-09.
            new ConversaoPlanilha().Aba("CADASTRO_PESSOAS", Cliente(a))
                .Aba("CONTAS_RECEBER",
                    new ContaReceberExcel { COD_DUPLICATA_LEGADO = a + "-1", COD_PESSOA_LEGADO = a, EMPRESA = "1", NUMERO_DUPLICATA = "501", PARCELA = "1", DATA_EMISSAO = new DateTime(2024, 1, 5), DATA_VENCIMENTO = new DateTime(2024, 2, 10), VALOR_DUPLICATA = "150.00" },
                    new ContaReceberExcel { COD_DUPLICATA_LEGADO = a + "-2", COD_PESSOA_LEGADO = a, EMPRESA = "1", NUMERO_DUPLICATA = "501", PARCELA = "2", DATA_EMISSAO = new DateTime(2024, 1, 5), DATA_VENCIMENTO = new DateTime(2024, 3, 10), VALOR_DUPLICATA = "80.00", VALOR_PAGO = "80.00", DATA_PAGAMENTO = new DateTime(2024, 3, 9) })
                .Converter(new Conversao { Clientes = true, ContasReceber = true });

            // Ordered by Letra, so installment 1 comes before installment 2.
            var duplicatas = Consulta("SELECT Número, Letra, Vencimento, ValorDuplicata, Saldo, Pago FROM ContasReceber WHERE Cliente = @c ORDER BY Letra", new { c = CodCliente(a) });
            Assert.Equal(2, duplicatas.Rows.Count);
            // Installment "1" becomes Letra "01"; an unpaid bill keeps its whole value as Saldo
            // and Pago false.
            Assert.Equal(new object[] { "501", "01", new DateTime(2024, 2, 10), 150m, 150m, false }, duplicatas.Rows[0].ItemArray.Select(Normal));
            // The paid installment ends with Saldo 0 and Pago true.
            Assert.Equal(new object[] { "501", "02", new DateTime(2024, 3, 10), 80m, 0m, true }, duplicatas.Rows[1].ItemArray.Select(Normal));
            // The installments share the sheet number; the payment goes to the one paid.
            Assert.Equal("02", erp.ExecuteScalar("SELECT d.Letra FROM ContasMovimento m JOIN ContasReceber d ON d.CodInterno = m.Duplicata WHERE d.Cliente = @c AND m.Valor = 80", new { c = CodCliente(a) }));
        }

        [Fact]
        public void ContasReceberEPagar_ClienteDaPlanilhaAceitoNaSobreposicaoEValorZeroRecusado()
        {
            var a = Codigo();
            // Each tab has one bill with a value and one with value "0", all for the client
            // created in the same sheet.
            var planilha = new ConversaoPlanilha().Aba("CADASTRO_PESSOAS", Cliente(a))
                .Aba("CONTAS_RECEBER",
                    new ContaReceberExcel { COD_DUPLICATA_LEGADO = a + "-1", COD_PESSOA_LEGADO = a, EMPRESA = "1", NUMERO_DUPLICATA = "601", PARCELA = "1", DATA_EMISSAO = new DateTime(2024, 1, 5), DATA_VENCIMENTO = new DateTime(2024, 2, 10), VALOR_DUPLICATA = "150.00" },
                    new ContaReceberExcel { COD_DUPLICATA_LEGADO = a + "-2", COD_PESSOA_LEGADO = a, EMPRESA = "1", NUMERO_DUPLICATA = "602", PARCELA = "1", DATA_EMISSAO = new DateTime(2024, 1, 5), DATA_VENCIMENTO = new DateTime(2024, 2, 10), VALOR_DUPLICATA = "0" })
                .Aba("CONTAS_PAGAR",
                    new ContaPagarExcel { COD_DUPLICATA_LEGADO = a + "-3", COD_PESSOA_LEGADO = a, EMPRESA = "1", NUMERO_DUPLICATA = "603", PARCELA = "1", DATA_EMISSAO = new DateTime(2024, 4, 1), DATA_VENCIMENTO = new DateTime(2024, 5, 1), VENCIMENTO_ORIGINAL = new DateTime(2024, 5, 1), VALOR_DUPLICATA = "300" },
                    new ContaPagarExcel { COD_DUPLICATA_LEGADO = a + "-4", COD_PESSOA_LEGADO = a, EMPRESA = "1", NUMERO_DUPLICATA = "604", PARCELA = "1", DATA_EMISSAO = new DateTime(2024, 4, 1), DATA_VENCIMENTO = new DateTime(2024, 5, 1), VENCIMENTO_ORIGINAL = new DateTime(2024, 5, 1), VALOR_DUPLICATA = "0" });
            // Update mode with PermiteSobreposicao is on, so the client of this sheet must still
            // be accepted for the bills.
            planilha.Converter(new Conversao { Clientes = true, ContasReceber = true, ContasPagar = true, PermiteSobreposicao = true });

            // Only the zero-value bills are rejected; the client of the same sheet has the unit being migrated.
            Assert.Equal(new[] { "CONTAS_RECEBER/2/VALOR_DUPLICATA", "CONTAS_PAGAR/2/VALOR_DUPLICATA" }, planilha.Motivos().Select(m => string.Join("/", m.Take(3))));
        }

        [Fact]
        public void ContasPagar_ConverteDuplicatasDosFornecedores()
        {
            var a = Codigo();
            // Each installment's legacy code is the client code plus the installment, so both
            // share note 7001 and stay distinct.
            Func<string, DateTime, string, DateTime?, ContaPagarExcel> duplicata = (parcela, vencimento, pago, pagamento) => new ContaPagarExcel
            {
                COD_DUPLICATA_LEGADO = a + parcela, COD_PESSOA_LEGADO = a, EMPRESA = "1", NUMERO_DUPLICATA = "7001", PARCELA = parcela, DATA_EMISSAO = new DateTime(2024, 4, 1),
                DATA_VENCIMENTO = vencimento, VENCIMENTO_ORIGINAL = vencimento, VALOR_DUPLICATA = "300", VALOR_PAGO = pago, DATA_PAGAMENTO = pagamento
            };
            // The supplier is converted through the same people tab with a company document; the
            // payable query below finds it by its CodCliente.
            new ConversaoPlanilha().Aba("CADASTRO_PESSOAS", Cliente(a, "Fornecedor Ltda", "11222333000181"))
                .Aba("CONTAS_PAGAR", duplicata("1", new DateTime(2024, 5, 1), "", null), duplicata("2", new DateTime(2024, 6, 1), "300", new DateTime(2024, 6, 1)))
                .Converter(new Conversao { Clientes = true, ContasPagar = true });

            // Ordered by Letra; the first six columns are compared, and NumCP is checked on its
            // own.
            var duplicatas = Consulta("SELECT NotaFiscal, Letra, Vencimento, ValorDuplicata, Saldo, Pago, NumCP FROM ContasPagar WHERE Fornecedor = @c ORDER BY Letra", new { c = CodCliente(a) });
            Assert.Equal(2, duplicatas.Rows.Count);
            // The open installment keeps its 300 as balance and stays unpaid.
            Assert.Equal(new object[] { "7001", "01", new DateTime(2024, 5, 1), 300m, 300m, false }, duplicatas.Rows[0].ItemArray.Take(6).Select(Normal));
            Assert.Equal(new object[] { "7001", "02", new DateTime(2024, 6, 1), 300m, 0m, true }, duplicatas.Rows[1].ItemArray.Take(6).Select(Normal));
            // The two installments receive consecutive payable numbers.
            Assert.Equal(Convert.ToInt32(duplicatas.Rows[0]["NumCP"]) + 1, Convert.ToInt32(duplicatas.Rows[1]["NumCP"]));
            // The movement of 300 belongs to installment 02, the only one with a payment.
            Assert.Equal("02", erp.ExecuteScalar("SELECT d.Letra FROM ContasMovimento m JOIN ContasPagar d ON d.CodInterno = m.Duplicata WHERE d.Fornecedor = @c AND m.Valor = 300", new { c = CodCliente(a) }));

            // Updated in the same migration: each installment's adjustment points to that installment.
            new ConversaoPlanilha().Aba("CONTAS_PAGAR", duplicata("1", new DateTime(2024, 5, 10), "", null), duplicata("2", new DateTime(2024, 6, 1), "300", new DateTime(2024, 6, 1)))
                .Converter(new Conversao { ContasPagar = true, PermiteSobreposicao = true }, true);
            // The second run moves installment 1's due date from 2024-05-01 to 2024-05-10; the
            // adjustment rows with RecPag 'P' must each reference the payable of the same Letra.
            var ajustes = Consulta("SELECT a.Letra, d.Letra FROM ContasReceberAjustes a JOIN ContasPagar d ON d.CodInterno = a.CodDuplicata WHERE a.Cliente = @c AND a.RecPag = 'P' ORDER BY a.Letra", new { c = CodCliente(a) });
            // Joining the adjustment's Letra with its payable's Letra gives "01|01" and "02|02"; a
            // pointer to the wrong installment would show a mismatch.
            Assert.Equal(new[] { "01|01", "02|02" }, ajustes.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]));
        }

        [Fact]
        public void PessoasContatos_ConverteContatosDosClientes()
        {
            var a = Codigo();
            // The two contacts fill different fields, so empty columns can be checked for each.
            new ConversaoPlanilha().Aba("CADASTRO_PESSOAS", Cliente(a))
                .Aba("PESSOAS_CONTATOS",
                    new ContatosExcel { COD_PESSOA_LEGADO = a, NOME = "Carla Dias", CELULAR = "47999990000", EMAIL = "carla@example.com", FUNCAO = "Síndica" },
                    new ContatosExcel { COD_PESSOA_LEGADO = a, NOME = "Davi Reis", FONE_1 = "4733330000", SETOR = "Financeiro" })
                .Converter(new Conversao { Clientes = true, PessoasContatos = true });

            var contatos = Consulta("SELECT Nome, Celular, Email, Fone1, Setor, Função FROM ProspectsContatos WHERE CodCliente = @c ORDER BY Nome", new { c = CodCliente(a) });
            // Normal turns DBNull into "", so fields the sheet left out compare as empty strings.
            Assert.Equal(new object[] { "Carla Dias", "47999990000", "carla@example.com", "", "", "Síndica" }, contatos.Rows[0].ItemArray.Select(Normal));
            Assert.Equal(new object[] { "Davi Reis", "", "", "4733330000", "Financeiro", "" }, contatos.Rows[1].ItemArray.Select(Normal));

            // Updated in the same migration: each row overwrites its own contact.
            new ConversaoPlanilha().Aba("PESSOAS_CONTATOS",
                    new ContatosExcel { COD_PESSOA_LEGADO = a, NOME = "Carla Dias", CELULAR = "47988880000" },
                    new ContatosExcel { COD_PESSOA_LEGADO = a, NOME = "Davi Reis", FONE_1 = "4722220000" })
                .Converter(new Conversao { PessoasContatos = true, PermiteSobreposicao = true }, true);
            // The second run, in update mode, sends only the phone fields for each name.
            contatos = Consulta("SELECT Nome, Celular, Fone1 FROM ProspectsContatos WHERE CodCliente = @c ORDER BY Nome", new { c = CodCliente(a) });
            // Each contact has its own new number, and the other phone field stays empty.
            Assert.Equal(new[] { "Carla Dias|47988880000|", "Davi Reis||4722220000" }, contatos.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(Normal))));
        }

        [Fact]
        public void LeituraPlanilha_ExtensaoEmMaiusculasLidaComoOpenXml()
        {
            // The file name has an upper-case extension; one converted client shows the file was
            // read as Open XML.
            var resultado = new ConversaoPlanilha().Aba("CADASTRO_PESSOAS", Cliente(Codigo())).Converter(new Conversao { Clientes = true }, arquivoPlanilha: "DADOS.XLSX");

            Assert.Equal(1, resultado.ClientesConverted);
        }

        [Fact]
        public void Inconsistencias_PastaInexistenteInterrompeAConversaoComErro()
        {
            var planilha = new ConversaoPlanilha().Aba("CADASTRO_PESSOAS", Cliente(Codigo()));
            // The inconsistency folder is a missing subfolder of the sheet's folder; ThrowsAny
            // also accepts exception types derived from Exception.
            var erro = Assert.ThrowsAny<Exception>(() => planilha.Converter(new Conversao { Clientes = true }, pastaInconsistencias: Path.Combine(planilha.Pasta, "inexistente")));

            Assert.Contains("A pasta de destino não existe", erro.Message);
        }

        [Fact]
        public void Inconsistencias_LinhaRejeitadaVaiParaPlanilhaEAsBoasConvertem()
        {
            string a = Codigo(), b = Codigo();
            // The second client has UF "XX", which conversion rejects.
            var planilha = new ConversaoPlanilha().Aba("CADASTRO_PESSOAS", Cliente(a), Cliente(b, "Bruno Lima", "11144477735", "XX"));
            var resultado = planilha.Converter(new Conversao { Clientes = true });

            Assert.Equal(1, resultado.ClientesConverted);
            Assert.Equal(1, planilha.Logs.CountInconsistencias);
            // Only client a is stored; the rejected client gets no row.
            Assert.Equal(new object[] { a }, Consulta("SELECT CodClienteLegado FROM Clientes WHERE CodClienteLegado IN (@a, @b)", new { a, b }).Rows.Cast<DataRow>().Select(r => r[0]));
            // The returned package is disposable, so using releases it after the checks.
            using (var inconsistencias = planilha.Inconsistencias())
            {
                var copia = inconsistencias.Workbook.Worksheets["CADASTRO_PESSOAS"];
                // Finds the column by its header text among the first 100 columns; First throws if
                // the header is absent.
                var coluna = Enumerable.Range(1, 100).First(c => copia.Cells[1, c].Text == "COD_PESSOA_LEGADO");
                // The copied tab holds the header and then only the rejected row, so b is in row 2
                // and row 3 is empty.
                Assert.Equal(b, copia.Cells[2, coluna].Text);
                Assert.Null(copia.Cells[3, coluna].Value);
                var motivos = inconsistencias.Workbook.Worksheets["INCONSISTENCIAS"];
                // Row 2 of the reasons tab gives the tab, the data row, the column and the message
                // for the rejected UF.
                Assert.Equal(new[] { "CADASTRO_PESSOAS", "2", "UF_ENDERECO_MONITORAMENTO", "UF Inválido, esperado MG, SP, RJ... etc." }, Enumerable.Range(1, 4).Select(c => motivos.Cells[2, c].Text));
            }
        }

        /// <summary>
        /// Makes database values comparable with literals: DBNull becomes "", decimal and double
        /// become decimal, so 150.00 equals 150m, and any other value passes through unchanged.
        /// </summary>
        private static object Normal(object valor) => valor is DBNull ? "" : valor is decimal || valor is double ? Convert.ToDecimal(valor) : valor;
    }
}
