/*
 * Reads and writes a SQL Server database by building statement text and running it through one
 * shared ServiceContext; the private methods only return SQL strings and never touch the database.
 * PersistService uses a table enum to pick an INSERT, UPDATE or DELETE text, runs it inside a
 * transaction, commits on success and rolls back on a SqlException. The other public methods count
 * or look up rows in DadosEntidades, Empresas, Unidades, Clientes and ConexãoSigma, and add or
 * alter columns behind existence checks. They also reformat client document, phone and CEP fields
 * and maintain the migration tables IdsConversao and LogsConversor. Callers pass WHERE fragments
 * as text and bind their values through a separate param object.
 */
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Dtos.Generic;
using Quamevik.ConversorPadrao.Domain.Dtos.LogsConversao;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios;
using Quamevik.ConversorPadrao.Infra.Context;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Quamevik.ConversorPadrao.Infra.Repositorios.Generic
{
    /// <summary>
    /// Implements IGenericRepositorio. Each public method issues its own statements through
    /// serviceContext, and PersistService is the only one that calls StartTransaction, Commit or
    /// Rollback.
    /// </summary>
    public class GenericRepositorio : IGenericRepositorio
    {
        /// <summary>
        /// Set once by the constructor and used by every public method; PersistService also drives
        /// its transaction through it.
        /// </summary>
        private readonly ServiceContext serviceContext;

        #region Scripts das operações de Update, Delete e Insert em Service

        #region Delete

        /// <summary>
        /// Only ClientesServicosAdicionais has a DELETE text. Every other table value throws
        /// NotImplementedException before any statement is executed.
        /// </summary>
        private string GetScriptDelete(TabelasServiceEnum tabela, string where)
        {
            if (tabela == TabelasServiceEnum.ClientesServicosAdicionais)
                return DeleteServicoAdicionalScript();

            throw new NotImplementedException("Não foi possível recuperar o script de inserção de dados da tabela informada.");
        }

        private string DeleteServicoAdicionalScript()
        {
            // Removes every ClientesServiçosAdicionais row whose CodServiço and CodCliente match
            // the bound @CodServico and @CodCliente. The object or param given to PersistService
            // must supply both values, and a client holding the same service in several rows loses
            // all of them.
            return $@"DELETE FROM ClientesServiçosAdicionais WHERE CodServiço = @CodServico AND CodCliente = @CodCliente";
        }

        #endregion

        #region Update

        /// <summary>
        /// Maps each table to its UPDATE text. where is placed verbatim after WHERE, so any value
        /// quamevik it must be a named parameter bound through param, not literal text. A table with
        /// no case here throws NotImplementedException.
        /// </summary>
        private string GetScriptUpdate(TabelasServiceEnum tabela, string where)
        {
            // These are the same twenty-four table values the Insert switch handles, so any table
            // that can be inserted can also be updated. A where matching several rows gives all of
            // them the same bound values, because every script here is a single UPDATE with no row
            // limit.
            switch (tabela)
            {
                case TabelasServiceEnum.Chaves:
                    return UpdateChavesScript(where);
                case TabelasServiceEnum.ClientesChip:
                    return UpdateClientesChipScript(where);
                case TabelasServiceEnum.Clientes:
                    return UpdateClientesScript(where);
                case TabelasServiceEnum.ClientesContratos:
                    return UpdateClientesContratosScript(where);
                case TabelasServiceEnum.ClientesGr:
                    return UpdateClientesGrScript(where);
                case TabelasServiceEnum.ClientesHistorico:
                    return UpdateClientesHistoricoScript(where);
                case TabelasServiceEnum.ClientesServicosAdicionais:
                    return UpdateClientesServicosAdicionaisScript(where);
                case TabelasServiceEnum.ContasPagar:
                    return UpdateContasPagarScript(where);
                case TabelasServiceEnum.ContasReceber:
                    return UpdateContasReceberScript(where);
                case TabelasServiceEnum.ContasReceberAjustes:
                    return UpdateContasReceberAjustesScript(where);
                case TabelasServiceEnum.CorrigeLocados:
                    return UpdateCorrigeLocadosScript(where);
                case TabelasServiceEnum.GrChip:
                    return UpdateGrChipScript(where);
                case TabelasServiceEnum.GrRastreador:
                    return UpdateGrRastreadorScript(where);
                case TabelasServiceEnum.GrVeiculosChip:
                    return UpdateGrVeiculosChipScript(where);
                case TabelasServiceEnum.GrVeiculosRastreador:
                    return UpdateGrVeiculosRastreadorScript(where);
                case TabelasServiceEnum.HistoricoCustos:
                    return UpdateHistoricoCustosScript(where);
                case TabelasServiceEnum.LocalizaProdutos:
                    return UpdateLocalizaProdutosScript(where);
                case TabelasServiceEnum.Produtos:
                    return UpdateProdutosScript(where);
                case TabelasServiceEnum.ProspectContatos:
                    return UpdateProspectContatosScript(where);
                case TabelasServiceEnum.ReajusteVeiculos:
                    return UpdateReajusteVeiculosScript(where);
                case TabelasServiceEnum.SacQuestoes:
                    return UpdateSacQuestoesScript(where);
                case TabelasServiceEnum.GrVeiculos:
                    return UpdateGrVeiculosScript(where);
                case TabelasServiceEnum.Liberacoes:
                    return UpdateLiberacoesScript(where);
                case TabelasServiceEnum.GrVeiculosServicosAdicionais:
                    return UpdateVeiculosServicosAdicionaisScript(where);
            }

            throw new NotImplementedException("Não foi possível recuperar o script de inserção de dados da tabela informada.");
        }

        private string UpdateChavesScript(string where)
        {
            // Rewrites all seven data columns of Chaves, CodCliente included. The accented
            // Partição column takes its value from @Particao.
            return $@"UPDATE Chaves 
                SET CodCliente = @CodCliente, Chave = @Chave, Partição = @Particao, EmpresaSigma = @EmpresaSigma, IDMonitoramento = @IDMonitoramento, IDParticao = @IDParticao, CodMigracao = @CodMigracao
                WHERE {where}";
        }

        private string UpdateClientesScript(string where)
        {
            // Column names keep their accents while parameter names drop them, and a few differ
            // outright: CodTipoServiço takes @CodServicoPrestado and TpISS takes @TipoISS, the
            // same names the insert uses, so one object can feed both. ListaChaves is written only
            // here, and Inativo only by the insert. CodCliente is in the SET list, so the bound
            // value replaces the key of every row the where selects.
            return $@"UPDATE Clientes
                  SET Convertido = @Convertido, ContaBancariaLegado = @ContaBancariaLegado, AgenciaBancariaLegado = @AgenciaBancariaLegado, CedenteBancarioLegado = @CedenteBancarioLegado, CodClienteLegado = @CodClienteLegado, CodCliente = @CodCliente, Nome = @Nome,
                      Fantasia = @Fantasia, CGCCPF = @CGCCPF, InscriçãoEstadual = @InscricaoEstadual, RG = @RG, Endereço = @Endereco, NumCasa = @NumCasa, Celular = @Celular, Fax = @Fax, Observações = @Observacoes, CodOcupação = @CodOcupacao, Bairro = @Bairro, Cidade = @Cidade,
                      Estado = @Estado, CEP = @CEP, Fone1 = @Fone1, Fone2 = @Fone2, País = @Pais, Cobrar = @Cobrar, Autorizados = @Autorizados, DataCadastro = @DataCadastro, EndereçoCobrança = @EnderecoCobranca, BairroCobrança = @BairroCobranca, CEPCobrança = @CEPCobranca,
                      EstadoCobrança = @EstadoCobranca, Praça = @Praca, Email = @Email, HomePage = @HomePage, Tipo = @Tipo, CodSituação = @CodSituacao, NumCasaCobrança = @NumCasaCobranca, ComplEndereço = @ComplEndereco, Empresa = @Empresa, FaturaLote = @FaturaLote,
                      DiaVencimento = @DiaVencimento, Modalidade = @Modalidade, CodTipoServiço = @CodServicoPrestado, FormaPagamento = @FormaPagamento, ISS = @ISS, DISS = @DISS, IRPF = @IRPF, DIRPF = @DIRPF, INSS = @INSS, DINSS = @DINSS, PIS = @PIS, DPIS = @DPIS, COFINS = @COFINS, DCOFINS = @DCOFINS,
                      CSLL = @CSLL, DCSLL = @DCSLL, PrimeiroFaturamento = @PrimeiroFaturamento, ListaChaves = @ListaChaves, CentroResultados = @CentroResultados, TipoFaturamento = @TipoFaturamento, Unidade = @Unidade, EndereçoNF = @EnderecoNF,
                      NumCasaNF = @NumCasaNF, BairroNF = @BairroNF, CEPNF = @CEPNF, CidadeNF = @CidadeNF, EstadoNF = @EstadoNF, TipoÍndice = @TipoIndice, InscriçãoMunicipal = @InscricaoMunicipal, ClienteMestre = @ClienteMestre, EmailNotaDigital = @EmailNotaDigital, EmailCobrança = @EmailCobranca,
                      Latitude = @Latitude, Longitude = @Longitude, MêsReajuste = @MesReajuste, TelefoneCobrança = @TelefoneCobranca, GeoManual = @GeoManual, UsuárioCadastro = @UsuarioCadastro, ComplementoNF = @ComplementoNF, ComplementoEndCobrança = @ComplementoEndCobranca, IDMonitoramento = @IDMonitoramento,
                      CodMigracao = @CodMigracao, GRIntegração = @GRIntegracao, FullTrackCode = @FullTrackCode, NotaPersonalizada = @NotaPersonalizada, TextoNF1 = @TextoNF1, TextoNF2 = @TextoNF2, TextoNF3 = @TextoNF3, TextoNF4 = @TextoNF4, TextoNF5 = @TextoNF5,
                      TextoNF6 = @TextoNF6, TextoNF7 = @TextoNF7, TextoNF8 = @TextoNF8, TextoNF9 = @TextoNF9, TextoNF10 = @TextoNF10, TpISS = @TipoISS, MunicípioISS = @MunicipioISS, EstadoISS = @EstadoISS, MunicípioPrestação = @MunicipioPrestacao,
                      EstadoPrestação = @EstadoPrestacao
                WHERE {where}";
        }

        private string UpdateClientesHistoricoScript(string where)
        {
            // Sets all four columns of ClientesHistórico. Usuário is filled from @Usuario.
            return $@"UPDATE ClientesHistórico
                SET CodCliente = @CodCliente, Data = @Data, Motivo = @Motivo, Usuário = @Usuario
                WHERE {where}";
        }

        private string UpdateGrChipScript(string where)
        {
            // Sets the same thirteen columns the GrChip insert lists, the legacy CodChipLegado and
            // the Convertido flag included.
            return $@"UPDATE GrChip
                SET Convertido = @Convertido, CodChipLegado = @CodChipLegado, DDD = @DDD, Linha = @Linha, Operadora = @Operadora, Serial = @Serial, Unidade = @Unidade,
                    DataCadastro = @DataCadastro, LogChip = @LogChip, DDI = @DDI, CodMigracao = @CodMigracao, GRIntegração = @GRIntegracao, FullTrackCode = @FullTrackCode
                WHERE {where}";
        }

        private string UpdateGrVeiculosChipScript(string where)
        {
            // Repoints a vehicle–chip link. The vehicle parameter is spelled @CodVeIculo, exactly
            // as in the insert, and differs from the @CodVeiculo used by the tracker link.
            return $@"UPDATE GrVeículosChip 
                  SET CodVeículo = @CodVeIculo, CodChip = @CodChip
                  WHERE {where}";
        }

        private string UpdateClientesChipScript(string where)
        {
            // Only CodChip changes. CodCliente, which the insert also writes, stays as stored, so
            // the where decides which client's link is repointed.
            return $@"UPDATE ClientesChip 
                SET CodChip = @CodChip 
                WHERE {where}";
        }

        private string UpdateProspectContatosScript(string where)
        {
            // The table is ProspectsContatos even though the enum case is ProspectContatos. It
            // sets the same thirteen columns the insert writes.
            return $@"UPDATE ProspectsContatos 
                SET CodCliente = @CodCliente, Nome = @Nome, Fone1 = @Fone1, Fone2 = @Fone2, Celular = @Celular, Fax = @Fax, Email = @Email, Skype = @Skype, Nascimento = @Nascimento, Setor = @Setor, Função = @Funcao, Observações = @Observacoes, CodMigracao = @CodMigracao
                WHERE {where}";
        }

        private string UpdateClientesContratosScript(string where)
        {
            // Only CodCliente is reassigned. Assinado, Liberado, Impressão, Assinatura and
            // Usuário, which the insert sets, are left untouched.
            return $@"UPDATE ClientesContratos
                SET CodCliente = @CodCliente 
                WHERE {where}";
        }

        private string UpdateClientesGrScript(string where)
        {
            // Sets the same three columns as the insert, so an update fully replaces the row's
            // data.
            return $@"UPDATE ClientesGr
                SET CodCliente = @CodCliente, UsaGR = @UsaGR, PossuiParticulares = @PossuiParticulares
                WHERE {where}";
        }

        private string UpdateContasPagarScript(string where)
        {
            // Sets every column the insert lists except CodDuplicataLegado, which keeps its
            // inserted value.
            return $@"UPDATE ContasPagar 
                 SET Empresa = @Empresa, Operação = @Operacao, Fornecedor = @Fornecedor, NotaFiscal = @NotaFiscal, Série = @Serie, DataEmissão = @DataEmissao, FormaPagamento = @FormaPagamento, Pago = @Pago, Número = @Numero,
                    Letra = @Letra, Vencimento = @Vencimento, ValorDuplicata = @ValorDuplicata, DataPagamento = @DataPagamento, Credito = @Credito, Debito = @Debito, Saldo = @Saldo, Planílha = @Planilha, Usuário = @Usuario,
                    Agrupada = @Agrupada, CentroResultados = @CentroResultados, Observações = @Observacoes, NumCP = @NumCP, EventosDuplicata = @EventosDuplicata, Remessa = @Remessa, VencimentoOriginal = @VencimentoOriginal,
                    Convertido = @Convertido, CodMigracao = @CodMigracao
                WHERE {where}";
        }

        private string UpdateContasReceberAjustesScript(string where)
        {
            // Sets nine columns, including Usuário, which the insert for this table does not list.
            return $@"UPDATE ContasReceberAjustes 
                  SET CodDuplicata = @CodDuplicata, Cliente = @Cliente, Empresa = @Empresa, Número = @Numero, Letra = @Letra, RecPag = @RecPag, DataAjuste = @DataAjuste, Ajuste = @Ajuste, Usuário = @Usuario
                  WHERE {where}";
        }

        private string UpdateContasReceberScript(string where)
        {
            // Sets the same columns under the same parameter names as the ContasReceber insert, so
            // an object used to insert a receivable can also carry its update.
            return $@"UPDATE ContasReceber
                   SET Empresa = @Empresa, Operação = @Operacao, Cliente = @Cliente, NotaFiscal = @NotaFiscal, Série = @Serie, DataEmissão = @DataEmissao, FormaPagamento = @FormaPagamento, Pago = @Pago,
                       Número = @Numero, Letra = @Letra, Vencimento = @Vencimento, ValorDuplicata = @ValorDuplicata, DataPagamento = @DataPagamento, Credito = @Credito, Debito = @Debito, Saldo = @Saldo, Planílha = @Planilha, Usuário = @Usuario, NossoNumero = @NossoNumero,
                       Agrupada = @Agrupada, BloquetoImpresso = @BloquetoImpresso, CentroResultados = @CentroResultados, Remessa = @Remessa, VencimentoOriginal = @VencimentoOriginal, EventosDuplicata = @EventosDuplicata,
                       Observacoes = @Observacoes, BoletoLinhaDigitavel = @BoletoLinhaDigitavel, BoletoCodigoBarras = @BoletoCodigoBarras, Convertido = @Convertido, CodDuplicataLegado = @CodDuplicataLegado, CodBancoLegado = @CodBancoLegado,
                       AgenciaBancariaLegado = @AgenciaBancariaLegado, ContaBancariaLegado = @ContaBancariaLegado, CedenteBancarioLegado = @CedenteBancarioLegado, CodMigracao = @CodMigracao
                  WHERE {where}";
        }

        private string UpdateProdutosScript(string where)
        {
            // The key CodProduto is not in the SET list, and neither are CodUnidade,
            // CodProdutoLegado, DescrAlternativa and Aplicaçao, so these keep their inserted
            // values. The Descriçao and DescriçaoNF columns are bound from @Descricao and
            // @DescricaoNF.
            return $@"UPDATE Produtos
                  SET Similar = @Similar, CodFabricante = @CodFabricante, CodMarca = @CodMarca, Descriçao = @Descricao, DescriçaoNF = @DescricaoNF, CodSecao = @CodSecao, CodGrupo = @CodGrupo, CodSubGrupo = @CodSubGrupo, Unidade = @Unidade,
                       PreçoAnterior = @PrecoAnterior, Preço = @Preco, Estoque = @Estoque, Custo = @Custo, DataCadastro = @DataCadastro, Localiza1 = @Localiza1, Localiza2 = @Localiza2, Localiza3 = @Localiza3, VendaNegativa = @VendaNegativa, Minimo = @Minimo,
                       Maximo = @Maximo, Classe = @Classe, Cancelado = @Cancelado, CustoReposição = @CustoReposicao, CustoGerencial = @CustoGerencial, CustoMédio = @CustoMedio, SituaçãoTributária = @SituacaoTributaria, SubstituiçãoTributária = @SubstituicaoTributaria,
                       CodSituaçãoTributária = @CodSituacaoTributaria, MasterGrade = @MasterGrade, TipoMoeda = @TipoMoeda, CobraLocado = @CobraLocado, Lucro2 = @Lucro2, NCM = @NCM, CSOSN = @CSOSN, CodigoBarras = @CodigoBarras, CEST = @CEST, GrupoOrçamento = @GrupoOrcamento,
                       CSTNContr = @CSTNContr, CSOSNNContr = @CSOSNNContr, CodMigracao = @CodMigracao, Convertido = @Convertido, CstIBSCBS = @CstIBSCBS, cClassTrib = @cClassTrib
                  WHERE {where}";
        }

        private string UpdateHistoricoCustosScript(string where)
        {
            // Sets the same fifteen columns as the HistóricoCustos insert, so the history rows the
            // where selects are fully rewritten.
            return $@"UPDATE HistóricoCustos 
                  SET Planílha = @Planilha, CodProduto = @CodProduto, Atualização = @Atualizacao, Custo = @Custo, CustoReposição = @CustoReposicao, CustoMédio = @CustoMedio, CustoGerencial = @CustoGerencial, 
                      PreçoVenda = @PrecoVenda, Usuário = @Usuario, Entrada = @Entrada, Quantidade = @Quantidade, Conciliadora = @Conciliadora, Operação = @Operacao, DescriçãoProduto = @DescricaoProduto, TextoAlteração = @TextoAlteracao
                   WHERE {where}";
        }

        private string UpdateLocalizaProdutosScript(string where)
        {
            // CodEmpresa and CodProduto are themselves in the SET list, so the where alone pins
            // which stock rows change. The remaining columns mirror the insert.
            return $@"UPDATE LocalizaProdutos 
                  SET CodEmpresa = @CodEmpresa, CodProduto = @CodProduto, Estoque = @Estoque, Localiza1 = @Localiza1, Localiza2 = @Localiza2, Localiza3 = @Localiza3, Minimo = @Minimo, Maximo = @Maximo, Classe = @Classe,
                      Preço = @Preco, Custo = @Custo, CustoReposição = @CustoReposicao, CustoGerencial = @CustoGerencial, CustoMédio = @CustoMedio, TipoEstoque = @TipoEstoque, EventosProduto = @EventosProduto
                  WHERE {where}";
        }

        private string UpdateCorrigeLocadosScript(string where)
        {
            // Sets the same seven columns as the insert; here Responsável comes from @Responsavel.
            return $@"UPDATE CorrigeLocados 
                  SET CodCliente = @CodCliente, CodProduto = @CodProduto, Quantidade = @Quantidade, Data = @Data, Responsável = @Responsavel, Modalidade = @Modalidade, CodMigracao = @CodMigracao
                  WHERE {where}";
        }

        private string UpdateGrRastreadorScript(string where)
        {
            // Sets the same thirteen columns as the GrRastreador insert, the legacy
            // CodRastreadorLegado included.
            return $@"UPDATE GrRastreador 
                 SET IDChip = @IDChip, Modelo = @Modelo, Unidade = @Unidade, TelvotraProtocolo = @TelvotraProtocolo, TelvotraModelo = @TelvotraModelo, DataCadastro = @DataCadastro, FulltrackCode = @FulltrackCode,
                      IDVersão = @IDVersao, LogRastreador = @LogRastreador, GRIntegração = @GRIntegracao, Convertido = @Convertido, CodRastreadorLegado = @CodRastreadorLegado, CodMigracao = @CodMigracao
                 WHERE {where}";
        }

        private string UpdateGrVeiculosRastreadorScript(string where)
        {
            // Repoints a vehicle–tracker link by setting both keys from @CodVeiculo and
            // @CodRastreador.
            return $@"UPDATE GRVeículosRastreador
                 SET CodVeículo = @CodVeiculo, CodRastreador = @CodRastreador
                 WHERE {where}";
        }

        private string UpdateSacQuestoesScript(string where)
        {
            // Sets the same seven columns as the insert. The accented TipoAvaliação, Questão and
            // TPSimNão take unaccented parameters.
            return $@"UPDATE SacQuestões
                  SET TipoAvaliação = @TipoAvaliacao, Ordem = @Ordem, Questão = @Questao, TPSimNão = @TPSimNao, Unidade = @Unidade, Convertido = @Convertido, CodMigracao = @CodMigracao
                  WHERE {where}";
        }

        private string UpdateClientesServicosAdicionaisScript(string where)
        {
            // Rewrites CodCliente and CodServiço, the same pair the delete script matches on.
            // After an update, a later delete must be given the new pair.
            return $@"UPDATE ClientesServiçosAdicionais 
                  SET CodCliente = @CodCliente, CodServiço = @CodServico, ValorServiço = @ValorServico, Manutenção = @Manutencao, Observações = @Observacoes, DataCadastro = @DataCadastro, Quantidade = @Quantidade, DescontoTotal = @DescontoTotal, CodMigracao = @CodMigracao
                  WHERE {where}";
        }

        private string UpdateGrVeiculosScript(string where)
        {
            // Sets the same columns as the GrVeículos insert, and the owning Cliente value is
            // replaced along with the rest.
            return $@"UPDATE GrVeículos
                  SET Cliente = @Cliente, Tipo = @Tipo, Placa = @Placa, Ativo = @Ativo, Observações = @Observacoes, ValorVeículo = @ValorVeiculo, Inclusão = @Inclusao, Exclusão = @Exclusao, Modelo = @Modelo, Combustível = @Combustivel, Ano = @Ano, Cor = @Cor, Renavam = @Renavam,
                      Chassis = @Chassis, ValorRepasse = @ValorRepasse, ControlaPreventiva = @ControlaPreventiva, TempoPreventiva = @TempoPreventiva, DadosPreventiva = @DadosPreventiva, ValorSeguro = @ValorSeguro, ValorAssistência = @ValorAssistencia, Seguro = @Seguro, 
                      Assistência = @Assistencia, UsaBloqueio = @UsaBloqueio, ValorBloqueio = @ValorBloqueio, ReleInvertido = @ReleInvertido, LocalSirene = @LocalSirene, LocalBotão = @LocalBotao, ValorLocação = @ValorLocacao, Voltagem = @Voltagem, FulltrackCode = @FulltrackCode,
                      TipoVeículo = @TipoVeiculo, ObsVeículo = @ObsVeiculo, Convertido = @Convertido, CodVeiculoLegado = @CodVeiculoLegado, CodMigracao = @CodMigracao
                  WHERE {where}";
        }

        private string UpdateReajusteVeiculosScript(string where)
        {
            // Sets the same seven columns as the ReajusteVeículos insert.
            return $@"UPDATE ReajusteVeículos 
                  SET CodCliente = @CodCliente, Planílha = @Planilha, CodVeículo = @CodVeiculo, ValorMensal = @ValorMensal, ValorLocação = @ValorLocacao, DataAlteração = @DataAlteracao, Usuário = @Usuario
                  WHERE {where}";
        }

        
        private string UpdateLiberacoesScript(string where)
        {
            // Sets the same twelve columns as the Liberações insert.
            return $@"UPDATE Liberações
                 SET Usuário = @Usuario, Data = @Data, Mensagem = @Mensagem, Nível = @Nivel, Ok = @Ok, LiberadoPor = @LiberadoPor, MensagemL = @MensagemL, Unidade = @Unidade,  DataLiberação = @DataLiberacao, BloqueadoPor = @BloqueadoPor, TipoItem = @TipoItem, CodItem = @CodItem
                 WHERE {where}";
        }

        private string UpdateVeiculosServicosAdicionaisScript(string where)
        {
            // Only ValorServiço changes. The vehicle, the service, Convertido and CodMigracao
            // written at insert stay as they were.
            return $@"UPDATE GRVeículosServiçosAdicionais
                 SET ValorServiço = @ValorServico
                 WHERE {where}";
        }

        #endregion

        #region Insert

        /// <summary>
        /// Takes no where, because every script here is a single-row INSERT … VALUES whose values
        /// all come from bound parameters, apart from the literal 1 in the vehicle-service insert.
        /// Any table outside the listed cases throws NotImplementedException.
        /// </summary>
        private string GetScriptInsert(TabelasServiceEnum tabela)
        {
            switch (tabela)
            {
                case TabelasServiceEnum.Chaves:
                    return InsertChavesScript();
                case TabelasServiceEnum.ClientesChip:
                    return InsertClientesChipScript();
                case TabelasServiceEnum.Clientes:
                    return InsertClientesScript();
                case TabelasServiceEnum.ClientesContratos:
                    return InsertClientesContratosScript();
                case TabelasServiceEnum.ClientesGr:
                    return InsertClientesGrScript();
                case TabelasServiceEnum.ClientesHistorico:
                    return InsertClientesHistoricoScript();
                case TabelasServiceEnum.ClientesServicosAdicionais:
                    return InsertClientesServicosAdicionaisScript();
                case TabelasServiceEnum.ContasPagar:
                    return InsertContasPagarScript();
                case TabelasServiceEnum.ContasReceber:
                    return InsertContasReceberScript();
                case TabelasServiceEnum.ContasReceberAjustes:
                    return InsertContasReceberAjustesScript();
                case TabelasServiceEnum.CorrigeLocados:
                    return InsertCorrigeLocadosScript();
                case TabelasServiceEnum.GrChip:
                    return InsertGrChipScript();
                case TabelasServiceEnum.GrRastreador:
                    return InsertGrRastreadorScript();
                case TabelasServiceEnum.GrVeiculosChip:
                    return InsertGrVeiculosChipScript();
                case TabelasServiceEnum.GrVeiculosRastreador:
                    return InsertGrVeiculosRastreadorScript();
                case TabelasServiceEnum.HistoricoCustos:
                    return InsertHistoricoCustosScript();
                case TabelasServiceEnum.LocalizaProdutos:
                    return InsertLocalizaProdutosScript();
                case TabelasServiceEnum.Produtos:
                    return InsertProdutosScript();
                case TabelasServiceEnum.ProspectContatos:
                    return InsertProspectContatosScript();
                case TabelasServiceEnum.ReajusteVeiculos:
                    return InsertReajusteVeiculosScript();
                case TabelasServiceEnum.SacQuestoes:
                    return InsertSacQuestoesScript();
                case TabelasServiceEnum.GrVeiculos:
                    return InsertGrVeiculosScript();
                case TabelasServiceEnum.Liberacoes:
                    return InsertLiberacoesScript();
                case TabelasServiceEnum.GrVeiculosServicosAdicionais:
                    return InsertServicosAdicionaisVeiculoScript();
            }

            throw new NotImplementedException("Não foi possível recuperar o script de inserção de dados da tabela informada.");
        }

        private string InsertChavesScript()
        {
            // Writes the same seven columns the Chaves update sets, under the same parameter
            // names.
            return $@"INSERT INTO Chaves (CodCliente, Chave, Partição, EmpresaSigma, IDMonitoramento, IDParticao, CodMigracao)
                VALUES (@CodCliente, @Chave, @Particao, @EmpresaSigma, @IDMonitoramento, @IDParticao, @CodMigracao)";
        }

        private string InsertClientesScript()
        {
            // The column list and the VALUES list are matched by position, so a new column needs
            // its parameter at the same place in both lists. Inativo is written only here and
            // ListaChaves is left out, the reverse of the update.
            return $@"INSERT INTO 
                    Clientes (ContaBancariaLegado, AgenciaBancariaLegado, CedenteBancarioLegado, CodClienteLegado, CodCliente, Nome, Fantasia, CGCCPF, InscriçãoEstadual, RG, Endereço, NumCasa, Celular, Fax, Observações, 
                              CodOcupação, Bairro, Cidade, Estado, CEP, Fone1, Fone2, País, Cobrar, DataCadastro, EndereçoCobrança, BairroCobrança, CEPCobrança, EstadoCobrança, Praça, Email, HomePage, Tipo, CodSituação,
                              NumCasaCobrança, ComplEndereço, Empresa, FaturaLote, DiaVencimento, Modalidade, CodTipoServiço, FormaPagamento, ISS, DISS, IRPF, DIRPF, INSS, DINSS, PIS, DPIS, COFINS, DCOFINS, CSLL, DCSLL, PrimeiroFaturamento,
                              CentroResultados, TipoFaturamento, Unidade, EndereçoNF, NumCasaNF, BairroNF, CEPNF, CidadeNF, EstadoNF, TipoÍndice, InscriçãoMunicipal, ClienteMestre, EmailNotaDigital, EmailCobrança, Latitude,
                              Longitude, MêsReajuste, TelefoneCobrança, GeoManual, UsuárioCadastro, ComplementoNF, ComplementoEndCobrança, IDMonitoramento, Convertido, CodMigracao, GRIntegração, FullTrackCode, NotaPersonalizada,
                              TextoNF1, TextoNF2, TextoNF3, TextoNF4,TextoNF5, TextoNF6, TextoNF7, TextoNF8, TextoNF9, TextoNF10, TpISS, MunicípioISS, EstadoISS, MunicípioPrestação, EstadoPrestação, Inativo)
                VALUES 
                    (@ContaBancariaLegado, @AgenciaBancariaLegado, @CedenteBancarioLegado, @CodClienteLegado, @CodCliente, @Nome, @Fantasia, @CGCCPF, @InscricaoEstadual, @RG, @Endereco, @NumCasa, @Celular, @Fax, @Observacoes, @CodOcupacao,
                     @Bairro, @Cidade, @Estado, @CEP, @Fone1, @Fone2, @Pais, @Cobrar, @DataCadastro, @EnderecoCobranca, @BairroCobranca, @CEPCobranca, @EstadoCobranca, @Praca, @Email, @HomePage, @Tipo, @CodSituacao, @NumCasaCobranca,
                     @ComplEndereco, @Empresa, @FaturaLote, @DiaVencimento, @Modalidade, @CodServicoPrestado, @FormaPagamento, @ISS, @DISS, @IRPF, @DIRPF, @INSS, @DINSS, @PIS, @DPIS, @COFINS, @DCOFINS, @CSLL, @DCSLL, @PrimeiroFaturamento, @CentroResultados,
                     @TipoFaturamento, @Unidade, @EnderecoNF, @NumCasaNF, @BairroNF, @CEPNF, @CidadeNF, @EstadoNF, @TipoIndice, @InscricaoMunicipal, @ClienteMestre, @EmailNotaDigital, @EmailCobranca, @Latitude, @Longitude, @MesReajuste,
                     @TelefoneCobranca, @GeoManual, @UsuarioCadastro, @ComplementoNF, @ComplementoEndCobranca, @IDMonitoramento, @Convertido, @CodMigracao, @GRIntegracao, @FullTrackCode, @NotaPersonalizada, @TextoNF1, @TextoNF2, @TextoNF3,
                     @TextoNF4, @TextoNF5, @TextoNF6, @TextoNF7, @TextoNF8, @TextoNF9, @TextoNF10, @TipoISS, @MunicipioISS, @EstadoISS, @MunicipioPrestacao, @EstadoPrestacao, @Inativo)";
        }

        private string InsertClientesHistoricoScript()
        {
            // Adds one history row per call; nothing here checks for an existing row with the same
            // values.
            return $@"INSERT INTO
                    ClientesHistórico (CodCliente, Data, Motivo, Usuário)
                 VALUES 
                    (@CodCliente, @Data, @Motivo, @Usuario)";
        }

        private string InsertGrChipScript()
        {
            return $@"INSERT INTO 
                    GrChip (DDD, Linha, Operadora, Serial, Unidade, DataCadastro, LogChip, DDI, FulltrackCode, GRIntegração, Convertido, CodChipLegado, CodMigracao)
                 VALUES
                    (@DDD, @Linha, @Operadora, @Serial, @Unidade, @DataCadastro, @LogChip, @DDI, @FulltrackCode, @GRIntegracao, @Convertido, @CodChipLegado, @CodMigracao)";
        }

        private string InsertGrVeiculosChipScript()
        {
            return $@"INSERT INTO 
                    GrVeículosChip (CodVeículo, CodChip)
                 VALUES 
                    (@CodVeIculo, @CodChip)";
        }

        private string InsertClientesChipScript()
        {
            return $@"INSERT INTO 
                   ClientesChip (CodCliente, CodChip)
                 VALUES 
                    (@CodCliente, @CodChip)";
        }

        private string InsertProspectContatosScript()
        {
            return $@"INSERT INTO 
                    ProspectsContatos (CodCliente, Nome, Fone1, Fone2, Celular, Fax, Email, Skype, Nascimento, Setor, Função, Observações, CodMigracao)
                 VALUES 
                        (@CodCliente, @Nome, @Fone1, @Fone2, @Celular, @Fax, @Email, @Skype, @Nascimento, @Setor, @Funcao, @Observacoes, @CodMigracao)";
        }

        private string InsertClientesContratosScript()
        {
            // A plain verbatim string with no interpolation, unlike its neighbours. It holds no
            // braces, so the resulting text would be the same either way.
            return @"INSERT INTO ClientesContratos (CodCliente, Assinado, Liberado, Impressão, Assinatura, Usuário)
                 VALUES (@CodCliente, @Assinado, @Liberado, @Impressao, @Assinatura, @Usuario)";
        }

        private string InsertClientesGrScript()
        {
            return $@"INSERT INTO
                    ClientesGr (CodCliente, UsaGR, PossuiParticulares)
                 VALUES
                    (@CodCliente, @UsaGR, @PossuiParticulares)";
        }

        private string InsertContasPagarScript()
        {
            // CodDuplicataLegado is written only here, because the update leaves it out.
            return $@"INSERT INTO
                    ContasPagar (Empresa, Operação, Fornecedor, NotaFiscal, Série, DataEmissão, FormaPagamento, Pago, Número, Letra, Vencimento, ValorDuplicata, DataPagamento, Credito, Debito, Saldo, Planílha,
                                Usuário, Agrupada, CentroResultados, Observações, NumCP, EventosDuplicata, Remessa, VencimentoOriginal, Convertido, CodDuplicataLegado, CodMigracao)
                 VALUES
                    (@Empresa, @Operacao, @Fornecedor, @NotaFiscal, @Serie, @DataEmissao, @FormaPagamento, @Pago, @Numero, @Letra, @Vencimento, @ValorDuplicata, @DataPagamento, @Credito, @Debito, @Saldo, @Planilha,
                     @Usuario, @Agrupada, @CentroResultados, @Observacoes, @NumCP, @EventosDuplicata, @Remessa, @VencimentoOriginal, @Convertido, @CodDuplicataLegado, @CodMigracao)";
        }

        private string InsertContasReceberAjustesScript()
        {
            return $@"INSERT INTO
                    ContasReceberAjustes (CodDuplicata, Cliente, Empresa, Número, Letra, RecPag, DataAjuste, Ajuste)
                 VALUES
                    (@CodDuplicata, @Cliente, @Empresa, @Numero, @Letra, @RecPag, @DataAjuste, @Ajuste)";
        }

        private string InsertContasReceberScript()
        {
            return $@"INSERT INTO
                    ContasReceber (Empresa, Operação, Cliente, NotaFiscal, Série, DataEmissão, FormaPagamento, Pago, Número, Letra, Vencimento, ValorDuplicata, DataPagamento, Credito, Debito, Saldo, Planílha, Usuário, NossoNumero, Agrupada, BloquetoImpresso, CentroResultados, Remessa,
                                   VencimentoOriginal, EventosDuplicata, Observacoes, BoletoLinhaDigitavel, BoletoCodigoBarras, Convertido, CodDuplicataLegado, CodBancoLegado, AgenciaBancariaLegado, ContaBancariaLegado, CedenteBancarioLegado, CodMigracao)
                VALUES
                    (@Empresa, @Operacao, @Cliente, @NotaFiscal, @Serie, @DataEmissao, @FormaPagamento, @Pago, @Numero, @Letra, @Vencimento, @ValorDuplicata, @DataPagamento, @Credito, @Debito, @Saldo, @Planilha, @Usuario, @NossoNumero, @Agrupada, @BloquetoImpresso, @CentroResultados, @Remessa,
                     @VencimentoOriginal, @EventosDuplicata, @Observacoes, @BoletoLinhaDigitavel, @BoletoCodigoBarras, @Convertido, @CodDuplicataLegado, @CodBancoLegado, @AgenciaBancariaLegado, @ContaBancariaLegado, @CedenteBancarioLegado, @CodMigracao)";
        }

        private string InsertProdutosScript()
        {
            // The product key CodProduto comes from the caller as @CodProduto. Two columns take
            // parameters with other names: DescrAlternativa takes @DescricaoAlternativa and
            // Aplicaçao takes @AplicacaoEspecificacaoTecnica.
            return $@"INSERT INTO
                    Produtos (CodProduto, Similar, CodFabricante, CodMarca, Descriçao, DescriçaoNF, CodSecao, CodGrupo, CodSubGrupo, Unidade, PreçoAnterior, Preço, Estoque, Custo, DataCadastro, Localiza1, Localiza2, Localiza3, VendaNegativa, Minimo,
                        Maximo, Classe, Cancelado, CustoReposição, CustoGerencial, CustoMédio, SituaçãoTributária, SubstituiçãoTributária, CodSituaçãoTributária, MasterGrade, TipoMoeda, CobraLocado, Lucro2, CodUnidade, NCM, CSOSN, CodigoBarras, CEST, GrupoOrçamento, CSTNContr, CSOSNNContr, 
                        Convertido, CodProdutoLegado, CodMigracao, DescrAlternativa, Aplicaçao, CstIBSCBS, cClassTrib)
                 VALUES
                    (@CodProduto, @Similar, @CodFabricante, @CodMarca, @Descricao, @DescricaoNF, @CodSecao, @CodGrupo, @CodSubGrupo, @Unidade, @PrecoAnterior, @Preco, @Estoque, @Custo, @DataCadastro, @Localiza1, @Localiza2, @Localiza3, @VendaNegativa, @Minimo,
                     @Maximo, @Classe, @Cancelado, @CustoReposicao, @CustoGerencial, @CustoMedio, @SituacaoTributaria, @SubstituicaoTributaria, @CodSituacaoTributaria, @MasterGrade, @TipoMoeda, @CobraLocado, @Lucro2, @CodUnidade, @NCM, @CSOSN, @CodigoBarras,
                     @CEST, @GrupoOrcamento, @CSTNContr, @CSOSNNContr, @Convertido, @CodProdutoLegado, @CodMigracao, @DescricaoAlternativa, @AplicacaoEspecificacaoTecnica, @CstIBSCBS, @cClassTrib)";
        }

        private string InsertHistoricoCustosScript()
        {
            return $@"INSERT INTO
                    HistóricoCustos (Planílha, CodProduto, Atualização, Custo, CustoReposição, CustoMédio, CustoGerencial, PreçoVenda, Usuário, Entrada, Quantidade, Conciliadora, Operação, DescriçãoProduto, TextoAlteração)
                 VALUES
                    (@Planilha, @CodProduto, @Atualizacao, @Custo, @CustoReposicao, @CustoMedio, @CustoGerencial, @PrecoVenda, @Usuario, @Entrada, @Quantidade, @Conciliadora, @Operacao, @DescricaoProduto, @TextoAlteracao)
                ";
        }

        private string InsertLocalizaProdutosScript()
        {
            // Writes the same sixteen columns the LocalizaProdutos update sets, CodEmpresa and
            // CodProduto included.
            return $@"INSERT INTO
                    LocalizaProdutos (CodEmpresa, CodProduto, Estoque, Localiza1, Localiza2, Localiza3, Minimo, Maximo, Classe, Preço, Custo, CustoReposição, CustoGerencial, CustoMédio, TipoEstoque, EventosProduto)
                 VALUES
                    (@CodEmpresa, @CodProduto, @Estoque, @Localiza1, @Localiza2, @Localiza3, @Minimo, @Maximo, @Classe, @Preco, @Custo, @CustoReposicao, @CustoGerencial, @CustoMedio, @TipoEstoque, @EventosProduto)";
        }

        private string InsertCorrigeLocadosScript()
        {
            // Responsável takes @ResponsAvel here, spelled exactly as shown, while the update
            // binds @Responsavel.
            return $@"INSERT INTO
                    CorrigeLocados (CodCliente, CodProduto, Quantidade, Data, Responsável, Modalidade, CodMigracao)
                  VALUES
                    (@CodCliente, @CodProduto, @Quantidade, @Data, @ResponsAvel, @Modalidade, @CodMigracao)";
        }

        private string InsertGrRastreadorScript()
        {
            // Writes the same thirteen GrRastreador columns the update sets.
            return $@"INSERT INTO
                    GrRastreador (IDChip, Modelo, Unidade, TelvotraProtocolo, TelvotraModelo, DataCadastro, FulltrackCode, IDVersão, LogRastreador, GRIntegração, Convertido, CodRastreadorLegado, CodMigracao)
                VALUES
                    (@IDChip, @Modelo, @Unidade, @TelvotraProtocolo, @TelvotraModelo, @DataCadastro, @FulltrackCode, @IDVersao, @LogRastreador, @GRIntegracao, @Convertido, @CodRastreadorLegado, @CodMigracao)";

        }

        private string InsertGrVeiculosRastreadorScript()
        {
            return $@"INSERT INTO
                    GRVeículosRastreador (CodVeículo, CodRastreador)
                VALUES
                    (@CodVeiculo, @CodRastreador)";
        }

        private string InsertSacQuestoesScript()
        {
            return $@"INSERT INTO
                    SacQuestões (TipoAvaliação, Ordem, Questão, TPSimNão, Unidade, Convertido, CodMigracao)
                 VALUES
                    (@TipoAvaliacao, @Ordem, @Questao, @TPSimNao, @Unidade, @Convertido, @CodMigracao)";
        }

        private string InsertClientesServicosAdicionaisScript()
        {
            // Writes the CodCliente and CodServiço pair that the delete script later matches on.
            return $@"INSERT INTO 
                    ClientesServiçosAdicionais (CodCliente, CodServiço, ValorServiço, Manutenção, Observações, DataCadastro, Quantidade, DescontoTotal, CodMigracao)
                 VALUES
                    (@CodCliente, @CodServico, @ValorServico, @Manutencao, @Observacoes, @DataCadastro, @Quantidade, @DescontoTotal, @CodMigracao)";
        }

        private string InsertGrVeiculosScript()
        {
            // Writes the same columns, in the same order, that the GrVeículos update sets.
            return $@"INSERT INTO
                    GrVeículos (Cliente, Tipo, Placa, Ativo, Observações, ValorVeículo, Inclusão, Exclusão, Modelo, Combustível, Ano, Cor, Renavam, Chassis, ValorRepasse, ControlaPreventiva, TempoPreventiva, DadosPreventiva, ValorSeguro, ValorAssistência,
                                Seguro, Assistência, UsaBloqueio, ValorBloqueio, ReleInvertido, LocalSirene, LocalBotão, ValorLocação, Voltagem, FulltrackCode, TipoVeículo, ObsVeículo, Convertido, CodVeiculoLegado, CodMigracao)
                 VALUES
                    (@Cliente, @Tipo, @Placa, @Ativo, @Observacoes, @ValorVeiculo, @Inclusao, @Exclusao, @Modelo, @Combustivel, @Ano, @Cor, @Renavam, @Chassis, @ValorRepasse, @ControlaPreventiva, @TempoPreventiva, @DadosPreventiva, @ValorSeguro, @ValorAssistencia,
                     @Seguro, @Assistencia, @UsaBloqueio, @ValorBloqueio, @ReleInvertido, @LocalSirene, @LocalBotao, @ValorLocacao, @Voltagem, @FulltrackCode, @TipoVeiculo, @ObsVeiculo, @Convertido, @CodVeiculoLegado, @CodMigracao)";
        }

        private string InsertReajusteVeiculosScript()
        {
            return $@"INSERT INTO
                    ReajusteVeículos (CodCliente, Planílha, CodVeículo, ValorMensal, ValorLocação, DataAlteração, Usuário)
                 VALUES
                    (@CodCliente, @Planilha, @CodVeiculo, @ValorMensal, @ValorLocacao, @DataAlteracao, @Usuario)";
        }

        private string InsertLiberacoesScript()
        {
            return $@"INSERT INTO
                    Liberações (Usuário, Data, Mensagem, Nível, Ok, LiberadoPor, MensagemL, Unidade, DataLiberação, BloqueadoPor, TipoItem, CodItem)
                 VALUES
                     (@Usuario, @Data, @Mensagem, @Nivel, @Ok, @LiberadoPor, @MensagemL, @Unidade, @DataLiberacao, @BloqueadoPor, @TipoItem, @CodItem)";
        }

        private string InsertServicosAdicionaisVeiculoScript()
        {
            // Convertido is the literal 1 rather than a parameter, so every row inserted this way
            // is flagged 1 whatever the caller passes. CodVeículo is bound from the unaccented
            // @CodVeiculo.
            return $@"INSERT INTO
                    GRVeículosServiçosAdicionais (CodVeículo, CodServiço, ValorServiço, Convertido, CodMigracao)
                 VALUES 
                     (@CodVeiculo, @CodServico, @ValorServico, 1, @CodMigracao)";
        }

        #endregion

        #endregion

        /// <summary>
        /// Only stores the context; no statement runs until a method is called.
        /// </summary>
        public GenericRepositorio(ServiceContext serviceContext)
        {
            this.serviceContext = serviceContext;
        }

        #region Métodos customizados - Não usar outros

        public int CountClientesGeneric(string where, object param)
        {
            return serviceContext.ExecuteScalar(ScriptCountClientesGeneric(where), param).DefaultInt(0);
        }

        public void AjustMaskClientes(string conversionUser)
        {
            // Runs the whole multi-statement mask script in one Execute call, passing 5000 as the
            // third argument. Only clients whose UsuárioCadastro equals conversionUser are
            // touched, so records registered by other users keep their formatting.
            serviceContext.Execute(ScriptAjustMaskClientes(), new { ConversionUser = conversionUser }, 5000);
        }

        /// <summary>
        /// Changes the column type only when INFORMATION_SCHEMA shows the column exists, so a
        /// missing column makes this a no-op. The existence test binds the names as parameters, but
        /// the ALTER text has them spliced in, because SQL Server does not accept identifiers or
        /// type names as parameters.
        /// </summary>
        public void AlteraColuna(string tableName, string columnName, string dataType)
        {
            serviceContext.Execute(ScriptAlteraColuna(tableName, columnName, dataType), new { TableName = tableName, ColumnName = columnName, DataType = dataType }, 3000);
        }

        /// <summary>
        /// Issues exactly the same script, bound values and 3000 argument as AlteraColuna.
        /// </summary>
        public void AlteraTipoDadoColuna(string tableName, string columnName, string dataType)
        {
            serviceContext.Execute(ScriptAlteraColuna(tableName, columnName, dataType), new { TableName = tableName, ColumnName = columnName, DataType = dataType }, 3000);
        }

        /// <summary>
        /// Uses the same predicate as the guard in ScriptInsertDadosEntidades. A result of 0
        /// therefore means that InsertDadosEntidades, called with the same arguments, would add a
        /// row.
        /// </summary>
        public QuantidadeQueryResult CountDadosEntidades(long codEntidade, string descreve)
        {
            var dados = new QuantidadeQueryResult();
            dados.Quantidade = serviceContext.ExecuteScalar(ScriptCountDadosEntidades(), new { CodEntidade = codEntidade, Descreve = descreve }).DefaultInt(0);

            return dados;
        }

        /// <summary>
        /// Inserts the (CodEntidade, Descreve) pair only if no row of that entity already has the
        /// same trimmed Descreve, so repeated calls leave one row. Codigo is not written by this
        /// insert.
        /// </summary>
        public void InsertDadosEntidades(long codEntidade, string descreve)
        {
            serviceContext.Execute(ScriptInsertDadosEntidades(), new
            {
                CodEntidade = codEntidade,
                Descreve = descreve
            });
        }

        /// <summary>
        /// Duplicates are judged by the trimmed Codigo within the entity, not by Descreve. A second
        /// call with the same code and a new description inserts nothing and keeps the old
        /// description.
        /// </summary>
        public void InsertDadosEntidadesCodigo(long codEntidade, string descreve, string codigo)
        {
            var query = ScriptInsertDadosEntidadesCodigo();

            serviceContext.Execute(query, new { CodEntidade = codEntidade, Descreve = descreve, Codigo = codigo });
        }

        /// <summary>
        /// Splices where after SELECT TOP 1 CodInterno FROM DadosEntidades, with no ORDER BY, so
        /// when several rows match, the server decides which CodInterno returns. Null is passed as
        /// the DefaultLong fallback, unlike the 0 used by the Empresa and Unidade lookups.
        /// </summary>
        public CodInternoQueryResult SelectCodInternoEntidade(string where, object param)
        {
            var codInterno = new CodInternoQueryResult();
            codInterno.Cod = serviceContext.ExecuteScalar(ScriptSelectCodInternoEntidade(where), param).DefaultLong(null);

            return codInterno;
        }

        /// <summary>
        /// Reads the Codigo of a row of the entity through a scalar call, so only one value comes
        /// back even when the entity has several rows. An empty string is passed as the
        /// DefaultString fallback.
        /// </summary>
        public DadoEntidadeQueryResult SelectDadosEntidades(long entidade)
        {
            var dados = new DadoEntidadeQueryResult();
            dados.DadoEntidade = serviceContext.ExecuteScalar(ScriptSelectDadosEntidades(), new { CodEntidade = entidade }).DefaultString("");
            return dados;
        }
        public EmpresaQueryResult SelectEmpresaCliente(long codCliente)
        {
            var empresa = new EmpresaQueryResult();

            empresa.Empresa = serviceContext.ExecuteScalar(ScriptSelectEmpresaCliente(), new { CodCli = codCliente }).DefaultLong(0);

            return empresa;
        }

        /// <summary>
        /// Returns IDSigma from ConexãoSigma, not a value from Empresas. The match is limited to
        /// the unit's rows with TipoConexão 3 whose token contains the given token, and the result
        /// is stored in the Empresa property.
        /// </summary>
        public EmpresaQueryResult SelectEmpresaRemoty(string token, long unidade)
        {
            var empresa = new EmpresaQueryResult();

            empresa.Empresa = serviceContext.ExecuteScalar(ScriptSelectEmpresaRemoty(), new { Unidade = unidade, Token = token }).DefaultLong(0);

            return empresa;
        }

        /// <summary>
        /// When codUnidade is 0, the default, every CodEmpresa is listed; any other value keeps
        /// only companies whose Unidade equals it. For example, SelectEmpresasList() returns all
        /// companies and SelectEmpresasList(4) only those of unit 4, each appended to EmpresasList
        /// in row order.
        /// </summary>
        public EmpresaQueryResult SelectEmpresasList(long codUnidade = 0)
        {
            var result = new EmpresaQueryResult();

            if (codUnidade == 0)
            {
                var dt = serviceContext.Query(ScriptSelectEmpresasList());
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    result.EmpresasList.Add(AppExtension.DefaultLong(dr["CodEmpresa"], 0));
                }
            }
            else
            {
                var dt = serviceContext.Query(ScriptSelectEmpresasListUnidade(), new { CodUnidade = codUnidade });
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    result.EmpresasList.Add(AppExtension.DefaultLong(dr["CodEmpresa"], 0));
                }
            }

            return result;
        }

        public UnidadeQueryResult SelectUnidadeCliente(string codCliente)
        {
            var unidade = new UnidadeQueryResult();

            unidade.Unidade = serviceContext.ExecuteScalar(ScriptSelectUnidadeCliente(), new { CodCli = codCliente }).DefaultLong(0);

            return unidade;
        }

        /// <summary>
        /// Appends every CodUnidade in ascending order to Unidades and leaves UnidadesText alone;
        /// SelectUnidades fills both lists.
        /// </summary>
        public UnidadeQueryResult SelectCodUnidades()
        {
            var dt = this.serviceContext.Query(ScriptSelectCodUnidades());
            var unidades = new UnidadeQueryResult();
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                unidades.Unidades.Add(AppExtension.DefaultLong(dr["CodUnidade"], 0));
            }

            return unidades;
        }

        /// <summary>
        /// Sets Codigo on every row of the entity, because the WHERE filters only by CodEntidade.
        /// </summary>
        public void UpdateCodEntidade(long codEntidade, string codigo)
        {
            var query = ScriptUpdateCodEntidades();

            serviceContext.Execute(query, new
            {
                CodEntidade = codEntidade,
                Codigo = codigo
            });
        }

        /// <summary>
        /// Adds the column only when INFORMATION_SCHEMA shows it missing, so calling again with the
        /// same names does nothing. An existing column keeps its type even if tipoDado differs;
        /// changing the type is the job of UpdateEstruturasTipoDado.
        /// </summary>
        public void UpdateEstruturas(string nomeTabela, string nomeColuna, string tipoDado)
        {
            serviceContext.Execute(ScriptUpdateEstrutura(nomeTabela, nomeColuna, tipoDado), new
            {
                TableName = nomeTabela,
                ColumnName = nomeColuna,
                DataType = tipoDado
            });
        }

        /// <summary>
        /// Runs the same script as AlteraColuna, but without the extra timeout argument.
        /// </summary>
        public void UpdateEstruturasTipoDado(string nomeTabela, string nomeColuna, string tipoDado)
        {
            serviceContext.Execute(ScriptAlteraColuna(nomeTabela, nomeColuna, tipoDado), new
            {
                TableName = nomeTabela,
                ColumnName = nomeColuna,
                DataType = tipoDado
            });
        }

        /// <summary>
        /// Returns as text the name of the database file with file_id 1, obtained by calling
        /// ToString on the scalar result.
        /// </summary>
        public string ValidaBaseService()
        {
            return serviceContext.ExecuteScalar(ScriptValidaBaseService()).ToString();
        }

        /// <summary>
        /// Executes one statement chosen by operacao and tabela, handing both classObj and param to
        /// Execute, then commits. Update and Delete reject a null or empty where with
        /// ArgumentException before any text is built. An operacao outside the three cases executes
        /// nothing and still commits.
        /// </summary>
        public void PersistService(TabelasServiceEnum tabela, object classObj, OperacaoDbEnum operacao, string where = "", object param = null)
        {
            // Called before the try, so an exception raised while starting the transaction does
            // not reach the Rollback in the handler.
            this.serviceContext.StartTransaction();

            try
            {
                switch (operacao)
                {
                    case OperacaoDbEnum.Insert:
                        serviceContext.Execute(GetScriptInsert(tabela), classObj, param, 3000);
                        break;
                    case OperacaoDbEnum.Update:
                        if (string.IsNullOrEmpty(where))
                            throw new ArgumentException("Condição Where do Update é obrigatória.");

                        serviceContext.Execute(GetScriptUpdate(tabela, where), classObj, param, 3000);
                        break;
                    case OperacaoDbEnum.Delete:
                        if (string.IsNullOrEmpty(where))
                            throw new ArgumentException("Condição Where do Delete é obrigatória.");
                        serviceContext.Execute(GetScriptDelete(tabela, where), classObj, param, 3000);
                        break;
                }

                // Reached only after Execute returns without throwing, so the change is committed
                // only on success.
                serviceContext.Commit();
            }
            catch (SqlException ex)
            {
                // Undoes the statement before rethrowing. The new Exception carries the table name
                // and ex only as message text, so callers see an Exception rather than a
                // SqlException.
                serviceContext.Rollback();
                throw new Exception($"Erro ao gravar dados da tabela {tabela}! {ex}.");
            }
        }

        /// <summary>
        /// Reads every unit ordered by CodUnidade and keeps Unidades and UnidadesText parallel by
        /// index. With admin true, every row is kept; otherwise only rows whose CodUnidade is in
        /// codUnidades, and a null codUnidades gives empty lists. For example, admin false,
        /// codUnidades {2, 5} and stored units 1, 2, 3, 5 give Unidades [2, 5] with their two
        /// labels.
        /// </summary>
        public UnidadeQueryResult SelectUnidades(IEnumerable<long> codUnidades, bool admin)
        {
            var unidades = new UnidadeQueryResult();
            var resultQuery = this.serviceContext.Query(ScriptSelectUnidades());
            foreach (System.Data.DataRow dr in resultQuery.Rows)
            {
                if (!admin)
                {
                    if (codUnidades != null)
                    {
                        // Any scans codUnidades once for each row, converting the row's CodUnidade
                        // with 0 as the fallback each time.
                        if (codUnidades.Any(x => x == AppExtension.DefaultLong(dr["CodUnidade"], 0)))
                        {
                            unidades.Unidades.Add(AppExtension.DefaultLong(dr["CodUnidade"], 0));
                            unidades.UnidadesText.Add(AppExtension.DefaultString(dr["Unidade"], ""));
                        }
                    }
                }
                else
                {
                    unidades.Unidades.Add(AppExtension.DefaultLong(dr["CodUnidade"], 0));
                    unidades.UnidadesText.Add(AppExtension.DefaultString(dr["Unidade"], ""));
                }
            }

            return unidades;
        }

        /// <summary>
        /// Counts the INFORMATION_SCHEMA.COLUMNS rows with this table and column name: 0 means the
        /// column is absent, anything higher means it is present. AjusteSistemaLegado relies on
        /// this to choose between renaming and dropping.
        /// </summary>
        public QuantidadeQueryResult ValidaColunaExistente(string tabela, string coluna)
        {
            var resultQuantidade = new QuantidadeQueryResult();
            resultQuantidade.Quantidade = this.serviceContext.ExecuteScalar(ScriptValidaColunaExistente(), new { Tabela = tabela, Coluna = coluna }).DefaultInt(0);
            return resultQuantidade;

        }

        /// <summary>
        /// Splices where after FROM Unidades and binds its @ names from param, with 0 as the count
        /// fallback.
        /// </summary>
        public QuantidadeQueryResult CountUnidade(string where, object param)
        {
            return new QuantidadeQueryResult
            {
                Quantidade = serviceContext.ExecuteScalar(ScriptCountUnidades(where), param).DefaultInt(0)
            };
        }

        /// <summary>
        /// Works like CountUnidade, but against ConexãoSigma.
        /// </summary>
        public QuantidadeQueryResult CountConexaoSigma(string where, object param)
        {
            return new QuantidadeQueryResult
            {
                Quantidade = serviceContext.ExecuteScalar(ScriptCountConexaoSigma(where), param).DefaultInt(0)
            };
        }

        /// <summary>
        /// Works like CountUnidade, but against Empresas.
        /// </summary>
        public QuantidadeQueryResult CountEmpresa(string where, object param)
        {
            return new QuantidadeQueryResult
            {
                Quantidade = serviceContext.ExecuteScalar(ScriptCountEmpresa(where), param).DefaultInt(0)
            };
        }

        /// <summary>
        /// TOP 1 limits the loop to at most one row, and a missing column leaves the three
        /// properties at their initial values. IS_NULLABLE comes back as YES or NO.
        /// CHARACTER_MAXIMUM_LENGTH is null for non-character types and -1 for MAX types, and all
        /// three are read as strings.
        /// </summary>
        public ValidacaoCamposQueryResult ValidacaoCampos(string tabela, string coluna)
        {
            var resultadoValidacaoCampos = new ValidacaoCamposQueryResult();
            var resultQuery = this.serviceContext.Query(ScriptValidacaoCampos(), new { Tabela = tabela, Coluna = coluna });
            foreach (System.Data.DataRow dr in resultQuery.Rows)
            {
                resultadoValidacaoCampos.IsNullable = AppExtension.DefaultString(dr["IS_NULLABLE"], "");
                resultadoValidacaoCampos.DataType = AppExtension.DefaultString(dr["DATA_TYPE"], "");
                resultadoValidacaoCampos.CharacterLength = AppExtension.DefaultString(dr["CHARACTER_MAXIMUM_LENGTH"], "");
            }
            return resultadoValidacaoCampos;
        }

        /// <summary>
        /// Creates LogsConversor, or brings an existing one up to the current columns. A later call
        /// finds everything in place and changes nothing.
        /// </summary>
        public void CriaLogsConversao()
        {
            this.serviceContext.Execute(ScriptCriaLogsConversao());
        }

        /// <summary>
        /// Creates and seeds IdsConversao only on the first run. Later calls change nothing, so log
        /// rows added afterwards are not copied into it.
        /// </summary>
        public void CriaIdConversao()
        {
            this.serviceContext.Execute(ScriptCriaIdConversao());
        }

        /// <summary>
        /// Maps every IdsConversao row, passing 0, an empty string and null as the fallbacks for
        /// CodInterno, IdMigracao and CriadoEm.
        /// </summary>
        public List<MigracoesQueryResult> SelectMigracoes()
        {
            var resultadoQuery = this.serviceContext.Query(ScriptSelectMigracoes());

            var migracoes = new List<MigracoesQueryResult>();
            foreach (System.Data.DataRow dr in resultadoQuery.Rows)
            {
                migracoes.Add(new MigracoesQueryResult
                {
                    CodInterno = AppExtension.DefaultInt(dr["CodInterno"], 0),
                    IdMigracao = AppExtension.DefaultString(dr["IdMigracao"], ""),
                    CriadoEm = AppExtension.DefaultDateTime(dr["CriadoEm"], null)
                });
            }

            return migracoes;
        } 

        /// <summary>
        /// Returns the CodInterno of the IdsConversao row with this IdMigracao, with 0 passed as
        /// the fallback.
        /// </summary>
        public CodInternoQueryResult SelectCodInternoMigracao(string migracao)
        {
            return new CodInternoQueryResult
            {
                Cod = serviceContext.ExecuteScalar(ScriptSelectCodInternoMigracao(), new { IdMigracao = migracao }).DefaultLong(0)
            };
        }

        /// <summary>
        /// CriadoEm takes the caller's data, whereas InsertLogMigracao stamps its rows with the
        /// server's GETDATE(). Nothing checks for an existing id, so two calls with the same
        /// migration add two rows.
        /// </summary>
        public void InsertMigracao(string migracao, DateTime data)
        {
            this.serviceContext.Execute(ScriptInsertMigracao(), new
            {
                IdMigracao = migracao,
                DataConversao = data
            });
        }

        /// <summary>
        /// Appends one LogsConversor row per call, so the table must already exist, which
        /// CriaLogsConversao provides.
        /// </summary>
        public void InsertLogMigracao(string idMigracao, int codMigracao, string logs, bool sobreposicao, string usuario)
        {
            this.serviceContext.Execute(ScriptInsertLogMigracao(), new
            {
                IdMigracao = idMigracao,
                CodMigracao = codMigracao,
                Logs = logs,
                Sobreposicao = sobreposicao,
                Usuario = usuario
            });
        }

        /// <summary>
        /// Converts text migration markers held in Clientes.SistemaLegado into LogsConversor keys,
        /// then settles the column layout so that Clientes ends with a CodMigracao column. The
        /// schema step after the if runs whatever coluna is.
        /// </summary>
        public void AjusteSistemaLegado(string coluna)
        {
            // string.Equals is an ordinal, case-sensitive comparison, and coluna must not be null
            // because Equals is called on it.
            if (coluna.Equals("SistemaLegado"))
            {
                var result = serviceContext.Query(ScriptSelectSistemaLegado());

                foreach (System.Data.DataRow dr in result.Rows)
                {
                    var legado = AppExtension.DefaultString(dr["SistemaLegado"], "");
                    // Each distinct legacy value gets a LogsConversor row if it has none, and
                    // clients carrying that value then receive the row's CodInterno. For example,
                    // with 'ABC' and no log row, a row is inserted (say CodInterno 7), and every
                    // client with SistemaLegado 'ABC' now holds 7.
                    serviceContext.Execute(ScriptInsertSistemaLegadoAjuste(), new { IdMigracao = legado });
                }
            }

            // If Clientes has no CodMigracao, IdMigracao or SistemaLegado is renamed to
            // CodMigracao; if CodMigracao already exists, a leftover SistemaLegado is dropped.
            if (ValidaColunaExistente("Clientes", "CodMigracao").Quantidade == 0)
                serviceContext.Execute(ScriptAjustaSistemaLegado());
            else if (ValidaColunaExistente("Clientes", "SistemaLegado").Quantidade != 0)
                serviceContext.Execute(ScriptDropSistemaLegado());
        }

        /// <summary>
        /// Turns each returned Codigo into one UFQueryResult, in the order the rows arrive, with an
        /// empty string as the fallback.
        /// </summary>
        public List<UFQueryResult> SelectUFCadastradas() 
        {
            var resultadoQuery = this.serviceContext.Query(ScriptSelectUFCadastradas());

            var ufs = new List<UFQueryResult>();
            foreach (System.Data.DataRow dr in resultadoQuery.Rows)
            {
                ufs.Add(new UFQueryResult
                {
                    UF = AppExtension.DefaultString(dr["Codigo"], "")
                });
            }

            return ufs;
        }

        /// <summary>
        /// TipoIntegracao is read under the alias set by ScriptSelectIntegracoes and handed to the
        /// result's ConvertIntToEnum, with null passed as the DefaultLong fallback.
        /// </summary>
        public List<IntegracaoQueryResult> SelectIntegracoes()
        {
            var lista = new List<IntegracaoQueryResult>();
            var resultadoQuery = this.serviceContext.Query(ScriptSelectIntegracoes());
            foreach (System.Data.DataRow dr in resultadoQuery.Rows)
            {
                var integracao = new IntegracaoQueryResult
                {
                    Apelido = AppExtension.DefaultString(dr["Apelido"], ""),
                    CodInterno = AppExtension.DefaultLong(dr["CodInterno"], null),
                    Unidade = AppExtension.DefaultLong(dr["Unidade"], null)
                };
                integracao.ConvertIntToEnum(AppExtension.DefaultLong(dr["TipoIntegracao"], null));

                lista.Add(integracao);
            }

            return lista;
        }

        /// <summary>
        /// Reads every LogsConversor row without filter or order and maps LogConversao to Logs and
        /// UsuarioConversao to Usuario. Rows created by ScriptInsertSistemaLegadoAjuste hold only
        /// IdMigracao, so their other fields come through the fallbacks given here.
        /// </summary>
        public List<LogConversaoDto> ObterLogConversao()
        {
            var listaLogs = new List<LogConversaoDto>();
            var resultado = this.serviceContext.Query(ScriptSelectLogConversao());

            foreach (System.Data.DataRow dr in resultado.Rows)
            {
                var logs = new LogConversaoDto
                {
                    ConvertidoEm = AppExtension.DefaultDateTime(dr["ConvertidoEm"], null),
                    Logs = AppExtension.DefaultString(dr["LogConversao"], ""),
                    Sobreposicao = AppExtension.DefaultBoolean(dr["Sobreposicao"], false),
                    IdMigracao = AppExtension.DefaultString(dr["IdMigracao"], ""),
                    Usuario = AppExtension.DefaultString(dr["UsuarioConversao"], "")
                };

                listaLogs.Add(logs);
            }

            return listaLogs;
        }

        #endregion

        #region Query results

        private string ScriptSelectEmpresaCliente()
        {
            return $@"
                SELECT Empresa
                FROM Clientes
                WHERE CodCliente = @CodCli
            ";
        }

        private string ScriptSelectCodUnidades()
        {
            return $@"
                SELECT CodUnidade
                FROM Unidades
                ORDER BY CodUnidade
            ";
        }

        private string ScriptValidaBaseService()
        {
            // sys.database_files lists the files of the current database; file_id 1 selects its
            // primary data file.
            return $@"
                SELECT name
                FROM sys.database_files
                WHERE file_id = 1
            ";
        }
        #endregion

        #region Scripts de valida dados getricom service

        private string ScriptCriaLogsConversao()
        {
            // Table existence is tested through INFORMATION_SCHEMA.COLUMNS by name only, because
            // any column row shows that the table exists. On an existing table, each missing
            // column is added, and DataConversao is renamed to ConvertidoEm only while
            // ConvertidoEm is absent, so the rename happens once.
            return $@"IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS C WHERE TABLE_NAME = 'LogsConversor')
  BEGIN
	  CREATE TABLE dbo.LogsConversor (CodInterno INT IDENTITY, IdMigracao VARCHAR(100), ConvertidoEm DATETIME, LogConversao VARCHAR(MAX), CodMigracao INT, Sobreposicao BIT, UsuarioConversao VARCHAR(150))
	END;
ELSE
  BEGIN
    IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS C WHERE TABLE_NAME = 'LogsConversor' AND COLUMN_NAME = 'CodMigracao')
    BEGIN
      ALTER TABLE dbo.LogsConversor ADD CodMigracao INT
    END;
    IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS C WHERE TABLE_NAME = 'LogsConversor' AND COLUMN_NAME = 'ConvertidoEm')
    BEGIN
      EXEC sp_rename 'dbo.LogsConversor.DataConversao', 'ConvertidoEm', 'COLUMN';
    END;
    IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS C WHERE TABLE_NAME = 'LogsConversor' AND COLUMN_NAME = 'Sobreposicao')
    BEGIN
        ALTER TABLE dbo.LogsConversor ADD Sobreposicao BIT
    END;
    IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS C WHERE TABLE_NAME = 'LogsConversor' AND COLUMN_NAME = 'UsuarioConversao')
    BEGIN
      ALTER TABLE dbo.LogsConversor ADD UsuarioConversao VARCHAR(150)
    END;
    
END;";
        }

        private string ScriptCriaIdConversao()
        {
            // Copies one row per LogsConversor row into the new table, then sets CriadoEm to
            // GETDATE() on all of them. The seeded dates are therefore the creation time, not the
            // time each migration ran.
            return $@"IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS C WHERE TABLE_NAME = 'IdsConversao')
  BEGIN
	  CREATE TABLE dbo.IdsConversao (CodInterno INT IDENTITY, IdMigracao VARCHAR(100), CriadoEm DATETIME)

		IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS C WHERE TABLE_NAME = 'LogsConversor')
	    BEGIN
		    INSERT INTO IdsConversao (IdMigracao) (SELECT IdMigracao FROM LogsConversor)
            UPDATE IdsConversao SET CriadoEm = GETDATE();
	    END;
  END;";
        }
        #endregion

        #region Query updates

        private string ScriptUpdateEstrutura(string tabela, string coluna, string dataType)
        {
            // For example, tabela Clientes, coluna Inativo and dataType BIT produce ALTER TABLE
            // Clientes ADD Inativo BIT, which runs only while that column is absent.
            return $@"
                IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS C WHERE TABLE_NAME = @TableName AND COLUMN_NAME = @ColumnName) 
                    BEGIN 
                        ALTER TABLE {tabela} ADD {coluna} {dataType}
                    END;
            ";
        }

        private string ScriptAlteraColuna(string tabela, string coluna, string dataType)
        {
            // For example, tabela Clientes, coluna Nome and dataType VARCHAR(200) produce ALTER
            // TABLE Clientes ALTER COLUMN Nome VARCHAR(200), which runs only when the column
            // exists.
            return $@"
                IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS C WHERE TABLE_NAME = @TableName AND COLUMN_NAME = @ColumnName) 
                    BEGIN 
                        ALTER TABLE {tabela} ALTER COLUMN {coluna} {dataType}
                    END;
            ";
        }

        private string ScriptUpdateCodEntidades()
        {
            // Updates by CodEntidade only, so every row of that entity gets the same Codigo.
            return $@"
                UPDATE DadosEntidadeS
                SET Codigo = @Codigo
                WHERE CodEntidade = @CodEntidade
            ";
        }

        /// <summary>
        /// Statement order matters. The first statement strips '.', '/' and '-' from CgcCpf, and
        /// the phone strip removes spaces, parentheses and '-', so the length tests that follow see
        /// bare digits. The CNPJ rule runs before the CPF rule, and every formatted phone is 15
        /// characters long, so no value is formatted twice in one run. A rerun strips the value and
        /// rebuilds the same text. CEP fields are not stripped and change only when they are
        /// exactly eight numeric characters.
        /// </summary>
        private string ScriptAjustMaskClientes()
        {
            // For example, CgcCpf 12345678000199 becomes 12.345.678/0001-99 and 12345678901
            // becomes 123.456.789-01. Phone 1133334444 becomes (11)  3333-4444 with two spaces,
            // 33334444 becomes (  )  3333-4444, and celular 11988887777 becomes (11) 98888-7777.
            // Celular 988887777 becomes (  ) 98888-7777, and CEP 01234567 becomes 01234-567.
            // CgcCpf and phone values of other lengths, including an eleven-digit fone1, stay
            // stripped.
            return $@"
                UPDATE Clientes SET CgcCpf = Replace(replace(replace(cgccpf, '.', ''), '/', ''), '-', '') WHERE UsuárioCadastro = @ConversionUser
                UPDATE Clientes SET CgcCpf = Left(cgccpf, 2) + '.' + right(left(cgccpf, 5), 3) + '.' + right(left(cgccpf, 8), 3) + '/' + right(left(cgccpf, 12), 4) + '-' + right(left(cgccpf, 14), 2) WHERE len(cgccpf) = 14 And UsuárioCadastro = @ConversionUser
                UPDATE Clientes SET CgcCpf = Left(cgccpf, 3) + '.' + right(left(cgccpf, 6), 3) + '.' + right(left(cgccpf, 9), 3) + '-' + right(left(cgccpf, 11), 2) WHERE len(cgccpf) = 11 And UsuárioCadastro = @ConversionUser
                UPDATE clientes SET celular = replace(replace(replace(replace(celular,' ',''),'(',''),')',''),'-',''), fone1 = replace(replace(replace(replace(fone1,' ',''),'(',''),')',''),'-',''), fone2 = replace(replace(replace(replace(fone2,' ',''),'(',''),')',''),'-',''), fax = replace(replace(replace(replace(fax,' ',''),'(',''),')',''),'-','') WHERE UsuárioCadastro = @ConversionUser
                UPDATE clientes SET fone1 = '(' + left(fone1,2) + ')' + '  ' + left(right(fone1,8),4) + '-' + right(fone1,4) WHERE len(fone1)=10 And UsuárioCadastro = @ConversionUser
                UPDATE clientes SET fone2 = '(' + left(fone2,2) + ')' + '  ' + left(right(fone2,8),4) + '-' + right(fone2,4) WHERE len(fone2)=10 And UsuárioCadastro = @ConversionUser
                UPDATE clientes SET fax = '(' + left(fax,2) + ')' + '  ' + left(right(fax,8),4) + '-' + right(fax,4) WHERE len(fax)=10 And UsuárioCadastro = @ConversionUser
                UPDATE clientes SET celular = '(' + left(celular,2) + ')' + '  ' + left(right(celular,8),4) + '-' + right(celular,4) WHERE len(celular)=10 And UsuárioCadastro = @ConversionUser
                UPDATE Clientes SET fone1 = '(  )  '+ left(fone1,4) + '-' + RIGHT(fone1,4) WHERE len(fone1)=8 And UsuárioCadastro = @ConversionUser
                UPDATE Clientes SET fone2 = '(  )  '+ left(fone2,4) + '-' + RIGHT(fone2,4) WHERE len(fone2)=8 And UsuárioCadastro = @ConversionUser
                UPDATE Clientes SET fax = '(  )  '+ left(fax,4) + '-' + RIGHT(fax,4) WHERE len(fax)=8 And UsuárioCadastro = @ConversionUser
                UPDATE Clientes SET Celular = '(  )  '+ left(Celular,4) + '-' + RIGHT(Celular,4) WHERE len(celular)=8 And UsuárioCadastro = @ConversionUser
                UPDATE clientes SET celular = '(' + left(celular,2) + ')' + ' ' + left(right(celular,9),5) + '-' + right(celular,4) WHERE len(celular)=11 And UsuárioCadastro = @ConversionUser
                UPDATE Clientes SET Celular = '(  ) '+ left(Celular,5) + '-' + RIGHT(Celular,4) WHERE len(celular)=9 And UsuárioCadastro = @ConversionUser
                UPDATE Clientes SET CEP = CONCAT(LEFT(CEP, 5), '-', RIGHT(CEP, 3)) WHERE ISNUMERIC(CEP) = 1 And LEN(RTrim(LTrim(CEP))) = 8 And UsuárioCadastro = @ConversionUser
                UPDATE Clientes SET CEPCobrança = CONCAT(LEFT(CEPCobrança, 5), '-', RIGHT(CEPCobrança, 3)) WHERE ISNUMERIC(CEPCobrança) = 1 And LEN(RTrim(LTrim(CEPCobrança))) = 8 And UsuárioCadastro = @ConversionUser
                UPDATE Clientes SET CEPNF = CONCAT(LEFT(CEPNF, 5), '-', RIGHT(CEPNF, 3)) WHERE ISNUMERIC(CEPNF) = 1 And LEN(RTrim(LTrim(CEPNF))) = 8 And UsuárioCadastro = @ConversionUser
            ";
        }
       
        #endregion

        #region Query selects

        private string ScriptCountClientesGeneric(string where)
        {
            // The caller's where is spliced after FROM Clientes, and CountClientesGeneric binds
            // its values.
            return $@"
                SELECT COUNT(1) 
                FROM Clientes
                WHERE {where}
            ";
        }

        private string ScriptSelectEmpresasList()
        {
            return $@"
                SELECT CodEmpresa 
                FROM Empresas
            ";
        }

        private string ScriptSelectEmpresasListUnidade()
        {
            // Used only when codUnidade is not 0; otherwise SelectEmpresasList reads the
            // unfiltered script above.
            return $@"
                SELECT CodEmpresa 
                FROM Empresas 
                WHERE Unidade = @CodUnidade
            ";
        }

        private string ScriptSelectUnidadeCliente()
        {
            return $@"
                SELECT Unidade
                FROM Clientes 
                WHERE CodCliente = @CodCli
            ";
        }

        private string ScriptSelectDadosEntidades()
        {
            return $@"
                SELECT Codigo
                FROM DadosEntidades
                WHERE CodEntidade = @CodEntidade
            ";
        }

        private string ScriptSelectEmpresaRemoty()
        {
            // The stored token is cast to NVARCHAR(MAX) and upper-cased, then tested for
            // containing @Token, which is not upper-cased. ISNULL turns a null token into '',
            // which makes the pattern '%%' and matches every row of the unit with TipoConexão 3.
            return $@"
                SELECT IDSigma 
                FROM ConexãoSigma 
                WHERE Unidade = @Unidade AND TipoConexão = 3 AND UPPER(Cast(TokenSigmaCloud AS NVarchar(Max))) LIKE '%' + ISNULL(@Token, '') + '%'
            ";
        }

        #endregion

        #region utilizado em outros scripts

        private string ScriptInsertDadosEntidades()
        {
            // Only the stored Descreve is trimmed before the comparison, while @Descreve is
            // inserted as given. A stored 'SP  ' therefore still blocks a later insert of 'SP'.
            return $@"
                IF NOT EXISTS(SELECT 1 FROM DadosEntidades WHERE CodEntidade = @CodEntidade AND RTrim(LTrim(Descreve)) = @Descreve)
                    BEGIN
                        INSERT INTO DadosEntidades
                            (CodEntidade, Descreve)
                         VALUES
                            (@CodEntidade, @Descreve)
                    END;
            ";
        }

        private string ScriptCountDadosEntidades()
        {
            return $@"
                SELECT COUNT(1) 
                FROM DadosEntidades 
                WHERE CodEntidade = @CodEntidade AND RTrim(LTrim(Descreve)) = @Descreve
            ";
        }

        private string ScriptInsertDadosEntidadesCodigo()
        {
            // Deduplicates on the trimmed Codigo within the entity and writes Codigo and Descreve
            // together.
            return $@"
                IF NOT EXISTS (SELECT 1 FROM DadosEntidades WHERE CodEntidade = @CodEntidade AND RTrim(LTrim(Codigo)) = @Codigo)
                    BEGIN 
                        INSERT INTO DadosEntidades
                            (CodEntidade, Codigo, Descreve)
                        VALUES 
                            (@CodEntidade, @Codigo, @Descreve)
                    END;                                
            ";
        }

        private string ScriptSelectUnidades()
        {
            // Builds the display label from dbo.fn_zeros(CodUnidade, 4), then ' - ', then the unit
            // name. The alias reuses the name Unidade, which SelectUnidades reads.
            return $@"
                SELECT CodUnidade, (dbo.fn_zeros(CodUnidade, 4) + ' - ' + Unidade) AS Unidade 
                FROM Unidades
                ORDER BY CodUnidade
            ";
        }

        private string ScriptValidaColunaExistente()
        {
            return $@"
                SELECT COUNT(1) 
                FROM INFORMATION_SCHEMA.COLUMNS 
                WHERE TABLE_NAME = @Tabela AND COLUMN_NAME = @Coluna
            ";
        }
        
        private string ScriptCountEmpresa(string where)
        {
            return $@"
                Select Count(1) 
                From Empresas 
                Where {where}
            ";
        }

        private string ScriptValidacaoCampos()
        {
            // TOP 1 keeps at most one row when several schemas hold a table with the same name.
            return $@"
                SELECT TOP 1 IS_NULLABLE, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH 
                FROM Information_Schema.Columns 
                WHERE TABLE_NAME = @Tabela And COLUMN_NAME = @Coluna
            ";
        }

        private string ScriptSelectCodInternoEntidade(string where)
        {
            // The caller's where is spliced after FROM DadosEntidades; with TOP 1 and no ORDER BY,
            // at most one CodInterno returns.
            return $@"
                SELECT TOP 1 CodInterno 
                FROM DadosEntidades 
                WHERE {where}
            ";
        }

        private string ScriptCountUnidades(string where)
        {
            return $@"
                SELECT COUNT(1)
                FROM Unidades
                WHERE {where}
            ";
        }

        private string ScriptCountConexaoSigma(string where)
        {
            return $@"
                SELECT COUNT(1) 
                FROM ConexãoSigma 
                WHERE {where}
            ";
        }

        private string ScriptSelectMigracoes()
        {
            // Reads every IdsConversao row; DISTINCT is applied over all three columns.
            return $@"
                SELECT DISTINCT CodInterno, IdMigracao, CriadoEm
                FROM IdsConversao
            ";
        }

        private string ScriptSelectCodInternoMigracao()
        {
            return $@"
                SELECT CodInterno
                FROM IdsConversao
                WHERE IdMigracao = @IdMigracao
            ";
        }

        private string ScriptInsertMigracao()
        {
            return $@"
                INSERT INTO IdsConversao (IdMigracao, CriadoEm)
                VALUES (@IdMigracao, @DataConversao)
            ";
        }

        private string ScriptInsertLogMigracao()
        {
            // ConvertidoEm comes from the server clock at execution time. INSERT without INTO is
            // valid T-SQL.
            return $@"INSERT LogsConversor (IdMigracao, ConvertidoEm, LogConversao, CodMigracao, Sobreposicao, UsuarioConversao)
VALUES (@IdMigracao, GETDATE(), @Logs, @CodMigracao, @Sobreposicao, @Usuario)";
        }

        private string ScriptInsertSistemaLegadoAjuste()
        {
            // The scalar subquery in the UPDATE needs exactly one LogsConversor row with this
            // IdMigracao, and the guard above creates it when none exists. Rows inserted here
            // carry only IdMigracao; every other column stays null.
            return $@"
                IF NOT EXISTS (SELECT IdMigracao FROM LogsConversor WHERE IdMigracao = @IdMigracao)
                    BEGIN
                        INSERT INTO LogsConversor (IdMigracao) VALUES (@IdMigracao)
                    END;

                UPDATE Clientes SET SistemaLegado = (SELECT CodInterno FROM LogsConversor WHERE IdMigracao = @IdMigracao) WHERE SistemaLegado = @IdMigracao
            ";
        }

        private string ScriptAjustaSistemaLegado()
        {
            // Renames to CodMigracao whichever of IdMigracao or SistemaLegado exists.
            // AjusteSistemaLegado runs this only while Clientes has no CodMigracao column.
            return $@"
                IF EXISTS(SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS C WHERE TABLE_NAME = 'Clientes' AND COLUMN_NAME = 'IdMigracao')
                    BEGIN
                        EXEC sp_rename 'dbo.Clientes.IdMigracao', 'CodMigracao';
                    END;
                IF EXISTS(SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS C WHERE TABLE_NAME = 'Clientes' AND COLUMN_NAME = 'SistemaLegado')
                    BEGIN
                        EXEC sp_rename 'dbo.Clientes.SistemaLegado', 'CodMigracao';
                    END;
            ";
        }

        private string ScriptSelectSistemaLegado()
        {
            // DISTINCT gives the loop in AjusteSistemaLegado one pass per legacy value, and the IS
            // NOT NULL filter keeps null markers from creating a log row.
            return $@"
                SELECT DISTINCT SistemaLegado FROM Clientes WHERE SistemaLegado IS NOT NULL
            ";
        }

        private string ScriptDropSistemaLegado()
        {
            // The existence test makes a repeated drop a no-op. AjusteSistemaLegado reaches this
            // only when CodMigracao already exists.
            return $@"
                IF EXISTS(SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS C WHERE TABLE_NAME = 'Clientes' AND COLUMN_NAME = 'SistemaLegado')
                    BEGIN
                        ALTER TABLE Clientes DROP COLUMN SistemaLegado
                    END;
            ";
        }

        private string ScriptSelectUFCadastradas() 
        {
            // The filter is fixed at CodEntidade = 1 and returns only Codigo, the field
            // SelectUFCadastradas maps.
            return $@"
                SELECT Codigo
                FROM DadosEntidades
                WHERE CodEntidade = 1
            ";
        }

        private string ScriptSelectIntegracoes() 
        {
            // The accented TipoIntegração is aliased to TipoIntegracao, the name SelectIntegracoes
            // indexes the row by.
            return $@"
                SELECT CodInterno, Unidade, Apelido, TipoIntegração as TipoIntegracao
                FROM GRIntegrações
            ";
        }

        private string ScriptSelectLogConversao()
        {
            // No filter and no ORDER BY, so ObterLogConversao returns the rows in whatever order
            // the server produces.
            return $@"
                SELECT LogConversao, ConvertidoEm, Sobreposicao, UsuarioConversao, IdMigracao
                FROM LogsConversor
            ";
        }
        #endregion
    }
}
