/*
 * Converts one spreadsheet row (ClienteExcel) into a Clientes record, a history entry and, for new
 * clients, a contract, and persists them through the shared InfraController. The row's legacy code
 * is looked up first. When a code comes back and permiteAtualizacao is set, the stored client is
 * updated in place; otherwise a new client code is drawn and every record is inserted. The main
 * address is geocoded, the billing and invoice addresses are filled from the row, and
 * ObterTextosNF spreads the custom invoice texts over numbered properties by reflection. Any
 * failure is rethrown, labelled with the sheet name and row number.
 */
using System;
using Quamevik.ConversorPadrao.Domain.Dtos.Generic;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Shared;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Domain.Data.Management;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    public static class ClientesExcel
    {
        /// <summary>
        /// Evaluated on every access, so each call in this class goes through whatever
        /// InfraController.Instancia holds at that moment.
        /// </summary>
        private static InfraController Controller => InfraController.Instancia;

        /// <summary>
        /// Returns a summary line with the client code and name. sprTableName and sprTableLine
        /// serve only to label the error message. When integracao is given, it supplies
        /// GRIntegracao and decides whether COD_RASTREAMENTO is kept as FullTrackCode.
        /// </summary>
        public static string ConvertClienteExcel(ClienteExcel drw, string conversionUser, string sprTableName, int sprTableLine, bool permiteAtualizacao, long unidade, IntegracaoQueryResult integracao = null)
        {
            try
            {
                // cod is the result of looking up the row's legacy key in this unit. Whether cod
                // is empty drives Convertido, CodClienteLegado, CodCliente and UsuarioCadastro,
                // and, together with permiteAtualizacao, the choice between update and insert
                // below.
                var cod = Controller.SelectCodCliente(drw.COD_PESSOA_LEGADO, unidade, permiteAtualizacao).DefaultString();
                // The master client is resolved the same way from CLIENTE_MESTRE and is assigned
                // to ClienteMestre further down.
                var codigoClienteMestre = Controller.SelectCodCliente(drw.CLIENTE_MESTRE, unidade, permiteAtualizacao);

                // When updating, the existing code and its stored legacy code are kept. Otherwise
                // a fresh code comes from SelectDadoEntidadeIncrement(11) and the row's own legacy
                // key is stored.
                Clientes c = new Clientes
                {
                    Convertido = string.IsNullOrEmpty(cod) ? false : Controller.ClienteConvertidoVerificacao(cod.DefaultLong()).Convertido.DefaultBoolean(),
                    CodMigracao = InfraController.IdMigracao.Item1,
                    Unidade = unidade,
                    Empresa = drw.COD_EMPRESA_FATURAMENTO_LOTE.DefaultLong(),
                    CodClienteLegado = permiteAtualizacao && !string.IsNullOrEmpty(cod) ? Controller.SelectCodClienteLegado(cod) : drw.COD_PESSOA_LEGADO,
                    CodCliente = permiteAtualizacao && !string.IsNullOrEmpty(cod) ? cod : Controller.SelectDadoEntidadeIncrement(11).DadoEntidade,
                    Tipo = drw.TIPO_CADASTRO,
                    Nome = drw.NOME_RAZAO,
                    Fantasia = drw.NOME_FANTASIA.DefaultString(drw.NOME_RAZAO),
                    CGCCPF = Generic.AdjustLengthCgcCpf(drw.CNPJ_CPF),
                    InscricaoEstadual = drw.INSCRICAO_ESTADUAL,
                    InscricaoMunicipal = drw.INSCRICAO_MUNICIPAL,
                    RG = drw.RG,

                    Endereco = drw.ENDERECO_MONITORAMENTO,
                    NumCasa = drw.NUM_ENDERECO_MONITORAMENTO,
                    Bairro = drw.BAIRRO_ENDERECO_MONITORAMENTO,
                    Cidade = drw.CIDADE_ENDERECO_MONITORAMENTO,
                    Estado = drw.UF_ENDERECO_MONITORAMENTO,
                    CEP = !string.IsNullOrEmpty(drw.CEP_ENDERECO_MONITORAMENTO) ? Generic.AdjustCep(drw.CEP_ENDERECO_MONITORAMENTO) : "",
                    ComplEndereco = drw.REFERENCIA_ENDERECO_MONITORAMENTO,

                    Email = drw.EMAIL,
                    Fone1 = drw.FONE_1,
                    Fone2 = drw.FONE_2,
                    Celular = drw.CELULAR,
                    Fax = drw.FAX,

                    FullTrackCode = integracao != null && integracao.TipoIntegracao == TipoIntegracaoEnum.FullTrack ? drw.COD_RASTREAMENTO : null,
                    GRIntegracao = integracao?.CodInterno.DefaultString(),
                    CodServicoPrestado = string.IsNullOrEmpty(drw.COD_SERVICO_PRESTADO) ? null : drw.COD_SERVICO_PRESTADO,
                    TipoISS = drw.TIPO_ISS,
                    MunicipioISS = drw.MUNICIPIO_ISS,
                    EstadoISS = drw.UF_ISS,
                    MunicipioPrestacao = drw.MUNICIPIO_PRESTACAO,
                    EstadoPrestacao = drw.UF_PRESTACAO,
                    Inativo = false
                };

                // Geocoding runs only for a non-empty street. The query joins street, number, city
                // and state with '+' and also turns commas and spaces into '+', so "Av Brasil",
                // "10", "Campinas", "SP" becomes "Av+Brasil+10+Campinas+SP+Brasil". When execute
                // returns null, Latitude and Longitude are not set.
                if (c.Endereco.Length > 0)
                {
                    Geometry gmt = new GeometryFunction((c.Endereco + "+" + c.NumCasa + "+" + c.Cidade + "+" + c.Estado + "+Brasil").Replace(",", "+").Replace(" ", "+")).execute();
                    if (gmt != null)
                    {
                        c.Latitude = gmt.latitude;
                        c.Longitude = gmt.longitude;
                    }
                }

                // With no billing street in the row, the whole billing block mirrors the
                // monitoring address, first phone and e-mail already on c. In that case any other
                // billing column filled in the row is ignored.
                if (string.IsNullOrEmpty(drw.ENDERECO_COBRANCA))
                {
                    c.EnderecoCobranca = c.Endereco;
                    c.NumCasaCobranca = c.NumCasa;
                    c.BairroCobranca = c.Bairro;
                    c.Praca = c.Cidade;
                    c.EstadoCobranca = c.Estado;
                    c.CEPCobranca = c.CEP;
                    c.ComplementoEndCobranca = c.ComplEndereco;
                    c.TelefoneCobranca = c.Fone1;
                    c.EmailCobranca = c.Email;
                }
                else
                {
                    c.EnderecoCobranca = drw.ENDERECO_COBRANCA;
                    c.NumCasaCobranca = drw.NUM_CASA_COBRANCA;
                    c.BairroCobranca = drw.BAIRRO_COBRANCA;
                    c.Praca = drw.CIDADE_COBRANCA;
                    c.EstadoCobranca = drw.UF_COBRANCA;
                    // A CEP column goes through AdjustCep only when it has a value; an empty or
                    // null value becomes an empty string.
                    c.CEPCobranca = !string.IsNullOrEmpty(drw.CEP_COBRANCA) ? Generic.AdjustCep(drw.CEP_COBRANCA) : "";
                    c.ComplementoEndCobranca = drw.REFERENCIA_END_COBRANCA;
                    c.TelefoneCobranca = drw.FONE_COBRANCA;
                    c.EmailCobranca = drw.EMAIL_COBRANCA;
                }

                c.EnderecoNF = drw.ENDERECO_NOTA;
                c.NumCasaNF = drw.NUM_ENDERECO_NOTA;
                c.BairroNF = drw.BAIRRO_ENDERECO_NOTA;
                c.CidadeNF = drw.CIDADE_ENDERECO_NOTA;
                c.EstadoNF = drw.UF_ENDERECO_NOTA;
                c.CEPNF = !string.IsNullOrEmpty(drw.CEP_ENDERECO_NOTA) ? Generic.AdjustCep(drw.CEP_ENDERECO_NOTA) : "";
                c.ComplementoNF = drw.REFERENCIA_END_NOTA;
                c.EmailNotaDigital = drw.EMAIL_NOTA_FISCAL;

                // The activity text is trimmed before being passed to InsertDadosEntidades, with
                // "" as the fallback for a missing value.
                c.CodOcupacao = Controller.InsertDadosEntidades(drw.ATIVIDADE.DefaultString("").Trim(), 6, 45);
                // DefaultDateTime is given today's date, without a time part, as its fallback.
                c.DataCadastro = drw.DATA_CADASTRO.DefaultDateTime(DateTime.Now.Date);
                c.FaturaLote = Generic.SimNaoToBoolean(drw.FATURA_EM_LOTE);
                // Billing type, modality, due day, first billing date and payment form are read
                // only for batch-billed clients. Only this branch assigns PrimeiroFaturamento,
                // which the contract dates below copy.
                if (c.FaturaLote)
                {
                    c.TipoFaturamento = Controller.SelectTipoFaturamento(drw.TIPO_FATURAMENTO.DefaultString("GERAL"), c.Unidade);
                    c.Modalidade = drw.MODALIDADE;
                    c.DiaVencimento = drw.DIA_VENCIMENTO.DefaultInt();
                    c.PrimeiroFaturamento = drw.DATA_INICIO_MONITORAMENTO.DefaultDateTime();
                    c.FormaPagamento = drw.FORMA_PAGAMENTO.DefaultInt();
                }
                c.ContaBancariaLegado = drw.CONTA_BANCARIA;
                c.AgenciaBancariaLegado = drw.AGENCIA_BANCARIA;
                c.CedenteBancarioLegado = drw.CEDENTE_BANCARIO;
                // Each deduction flag uses "Não" as its fallback before SimNaoToBoolean and is
                // paired with the percentage from the matching column.
                c.DISS = Generic.SimNaoToBoolean(drw.DEDUZ_ISS.DefaultString("Não"));
                c.ISS = drw.PERCENTUAL_ISS.DefaultDecimal();
                c.DIRPF = Generic.SimNaoToBoolean(drw.DEDUZ_IRRF.DefaultString("Não"));
                c.IRPF = drw.PERCENTUAL_IRRF.DefaultDecimal();
                c.DINSS = Generic.SimNaoToBoolean(drw.DEDUZ_INSS.DefaultString("Não"));
                c.INSS = drw.PERCENTUAL_INSS.DefaultDecimal();
                c.DCOFINS = Generic.SimNaoToBoolean(drw.DEDUZ_COFINS.DefaultString("Não"));
                c.COFINS = drw.PERCENTUAL_COFINS.DefaultDecimal();
                c.DCSLL = Generic.SimNaoToBoolean(drw.DEDUZ_CSLL.DefaultString("Não"));
                c.CSLL = drw.PERCENTUAL_CSLL.DefaultDecimal();
                c.DPIS = Generic.SimNaoToBoolean(drw.DEDUZ_PIS.DefaultString("Não"));
                c.PIS = drw.PERCENTUAL_PIS.DefaultDecimal();
                c.Observacoes = drw.OBSERVACOES;
                c.MesReajuste = drw.MES_REAJUSTE.DefaultInt();
                c.TipoIndice = Controller.InsertDadosEntidades(drw.TIPO_INDICE_REAJUSTE, 153, 0);
                c.ClienteMestre = codigoClienteMestre;
                c.Pais = "Brasil";
                c.CodSituacao = 39;
                // Existing clients keep the user stored on their record; new ones are credited to
                // conversionUser.
                c.UsuarioCadastro = string.IsNullOrEmpty(cod) ? conversionUser : Controller.SelectUsuarioCadastro(cod.DefaultLong()).Usuario;
                c.CentroResultados = 43;
                c.Cobrar = true;
                c.NotaPersonalizada = Generic.SimNaoToBoolean(drw.PERSONALIZA_NOTA);
                // Only clients whose PERSONALIZA_NOTA converts to true get TEXTO_NF split into the
                // TextoNF properties.
                if (c.NotaPersonalizada)
                {
                    ObterTextosNF(c, drw);
                }

                // The history reason follows permiteAtualizacao alone, telling an update apart
                // from a new registration.
                var hist = new ClientesHistorico
                {
                    CodCliente = c.CodCliente,
                    Usuario = conversionUser,
                    Data = DateTime.Now,
                    Motivo = permiteAtualizacao ? "Atualizado cliente via planilha padrão" : "Cadastro gerado por Conversão Planilha Padrão"
                };

                // Assinado and Liberado both read BAIXA_CONTRATO, so the branch below runs exactly
                // when that column converts to true.
                var contrato = new ClientesContratos
                {
                    CodCliente = c.CodCliente,
                    Assinado = Generic.SimNaoToBoolean(drw.BAIXA_CONTRATO),
                    Liberado = Generic.SimNaoToBoolean(drw.BAIXA_CONTRATO)
                };

                if (contrato.Assinado && contrato.Liberado)
                {
                    // Print and signature dates copy PrimeiroFaturamento. The user comes from the
                    // current session, not from conversionUser.
                    contrato.Impressao = c.PrimeiroFaturamento;
                    contrato.Assinatura = c.PrimeiroFaturamento;
                    contrato.Usuario = SessaoUsuario.Instancia.Usuario;
                }

                // The update path uses the parameterised CodCliente condition and writes no
                // contract. The insert path writes the client first, then the history and
                // contract, all keyed by the same CodCliente.
                if (permiteAtualizacao && !string.IsNullOrEmpty(cod))
                {
                    var condicao = "CodCliente = @CodCliente";
                    Controller.PersistService(TabelasServiceEnum.Clientes, c, OperacaoDbEnum.Update, condicao);
                    Controller.PersistService(TabelasServiceEnum.ClientesHistorico, hist);
                }
                else
                {
                    Controller.PersistService(TabelasServiceEnum.Clientes, c);
                    Controller.PersistService(TabelasServiceEnum.ClientesHistorico, hist);
                    Controller.PersistService(TabelasServiceEnum.ClientesContratos, contrato);
                }

                return $"Cliente: {c.CodCliente} -  {c.Nome}";
            }
            catch (Exception ex)
            {
                // Only the inner message is kept, prefixed with the sheet name and row so the
                // caller can point at the failing line.
                throw new Exception($"Erro ao converter {sprTableName} Linha: {sprTableLine}!\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Splits TEXTO_NF on ';' and assigns part i to the property TextoNF{i+1} by reflection.
        /// For example, "Linha A;Linha B" sets TextoNF1 to "Linha A" and TextoNF2 to "Linha B". The
        /// parts are not trimmed, and their count decides how many TextoNF properties are written.
        /// </summary>
        private static void ObterTextosNF(Clientes c, ClienteExcel drw)
        {            
            string[] textos_nf = drw.TEXTO_NF.Split(new[] { ';' });

            for (int i = 0; i < textos_nf.Length; i++)
            {
                var texto_nf = textos_nf[i];
                c.GetType().GetProperty($"TextoNF{i + 1}")
                    .SetValue(c, texto_nf);
            }
        }
    }
}
