-- ERP schema and seed for the SQL Server stand-in.
-- The stand-in loads this file into a fresh database: the tables and columns the program reads
-- and writes, and the rows a first run needs. Left out on purpose: IdsConversao and LogsConversor
-- (the program creates them at start) and the Convertido / ...Legado / CodMigracao columns that
-- UpdateEstruturasController adds when they are missing.
-- Seeded login: user TESTE, password 1234 (stored +23-shifted as HIJK).

CREATE TABLE sys.database_files (file_id INT, name NVARCHAR(128));

CREATE TABLE dbo.Unidades (
    CodUnidade int NULL,
    Unidade varchar(60) NULL
);

CREATE TABLE dbo.Empresas (
    CodEmpresa int NULL,
    Unidade int NULL
);

CREATE TABLE dbo.Senhas (
    Usuário varchar(100) NULL,
    Senhasis varchar(100) NULL,
    UsuárioInativo bit NULL,
    EmailCadastro varchar(100) NULL,
    Funcionário int NULL
);

CREATE TABLE dbo.SenhasUnidades (
    Usuário varchar(100) NULL,
    Unidade int NULL
);

CREATE TABLE dbo.DadosEntidades (
    CodInterno int IDENTITY(1,1) PRIMARY KEY,
    CodEntidade int NULL,
    Codigo varchar(20) NULL,
    Descreve varchar(100) NULL,
    Unidade int NULL,
    Empresa int NULL,
    Detalhes text NULL,
    Inativa bit NULL
);

CREATE TABLE dbo.Clientes (
    CodCliente int NULL,
    Nome varchar(100) NULL,
    Fantasia varchar(100) NULL,
    CGCCPF varchar(20) NULL,
    InscriçãoEstadual varchar(20) NULL,
    InscriçãoMunicipal varchar(20) NULL,
    RG varchar(20) NULL,
    Tipo char(1) NULL,
    Endereço varchar(100) NULL,
    NumCasa varchar(10) NULL,
    ComplEndereço varchar(100) NULL,
    Bairro varchar(50) NULL,
    Cidade varchar(50) NULL,
    Estado varchar(2) NULL,
    CEP varchar(9) NULL,
    País varchar(30) NULL,
    Fone1 varchar(20) NULL,
    Fone2 varchar(20) NULL,
    Celular varchar(20) NULL,
    Fax varchar(20) NULL,
    Email varchar(100) NULL,
    HomePage varchar(100) NULL,
    Observações text NULL,
    Autorizados text NULL,
    CodOcupação int NULL,
    CodSituação int NULL,
    DataCadastro datetime NULL,
    UsuárioCadastro varchar(100) NULL,
    Cobrar bit NULL,
    EndereçoCobrança varchar(100) NULL,
    NumCasaCobrança varchar(10) NULL,
    ComplementoEndCobrança varchar(100) NULL,
    BairroCobrança varchar(50) NULL,
    Praça varchar(50) NULL,
    EstadoCobrança varchar(2) NULL,
    CEPCobrança varchar(9) NULL,
    TelefoneCobrança varchar(20) NULL,
    EmailCobrança varchar(100) NULL,
    EndereçoNF varchar(100) NULL,
    NumCasaNF varchar(10) NULL,
    ComplementoNF varchar(100) NULL,
    BairroNF varchar(50) NULL,
    CidadeNF varchar(50) NULL,
    EstadoNF varchar(2) NULL,
    CEPNF varchar(9) NULL,
    EmailNotaDigital varchar(100) NULL,
    Empresa int NULL,
    Unidade int NULL,
    FaturaLote bit NULL,
    TipoFaturamento int NULL,
    DiaVencimento int NULL,
    Modalidade char(1) NULL,
    PrimeiroFaturamento datetime NULL,
    FormaPagamento int NULL,
    CodTipoServiço varchar(10) NULL,
    CentroResultados int NULL,
    ClienteMestre int NULL,
    MêsReajuste int NULL,
    TipoÍndice int NULL,
    ISS decimal(9,4) NULL,
    DISS bit NULL,
    IRPF decimal(9,4) NULL,
    DIRPF bit NULL,
    INSS decimal(9,4) NULL,
    DINSS bit NULL,
    PIS decimal(9,4) NULL,
    DPIS bit NULL,
    COFINS decimal(9,4) NULL,
    DCOFINS bit NULL,
    CSLL decimal(9,4) NULL,
    DCSLL bit NULL,
    TpISS varchar(10) NULL,
    MunicípioISS varchar(50) NULL,
    EstadoISS varchar(2) NULL,
    MunicípioPrestação varchar(50) NULL,
    EstadoPrestação varchar(2) NULL,
    ValorME money NULL,
    ValorNF money NULL,
    ValorComodato money NULL,
    BaseCalculo money NULL,
    BaseISS money NULL,
    BaseIRPF money NULL,
    BaseINSS money NULL,
    BasePIS money NULL,
    BaseCOFINS money NULL,
    BaseCSLL money NULL,
    NotaPersonalizada bit NULL,
    TextoNF1 varchar(200) NULL,
    TextoNF2 varchar(200) NULL,
    TextoNF3 varchar(200) NULL,
    TextoNF4 varchar(200) NULL,
    TextoNF5 varchar(200) NULL,
    TextoNF6 varchar(200) NULL,
    TextoNF7 varchar(200) NULL,
    TextoNF8 varchar(200) NULL,
    TextoNF9 varchar(200) NULL,
    TextoNF10 varchar(200) NULL,
    ListaChaves text NULL,
    Latitude float NULL,
    Longitude float NULL,
    GeoManual bit NULL,
    IDMonitoramento int NULL,
    GRIntegração int NULL,
    FullTrackCode varchar(50) NULL,
    Inativo bit NULL
);

CREATE TABLE dbo.ClientesHistórico (
    CodInterno int IDENTITY(1,1) PRIMARY KEY,
    CodCliente int NULL,
    Data datetime NULL,
    Motivo varchar(1000) NULL,
    Usuário varchar(100) NULL,
    ValorAnterior money NULL,
    NovoValor money NULL,
    ValorAnteriorME money NULL,
    NovoValorME money NULL,
    ValorAnteriorComodato money NULL,
    NovoValorComodato money NULL
);

CREATE TABLE dbo.ClientesContratos (
    CodCliente int NULL,
    Assinado bit NULL,
    Liberado bit NULL,
    Impressão datetime NULL,
    Assinatura datetime NULL,
    Usuário varchar(100) NULL
);

CREATE TABLE dbo.ClientesGR (
    CodCliente int NULL,
    UsaGR bit NULL,
    PossuiParticulares bit NULL
);

CREATE TABLE dbo.ClientesChip (
    CodCliente int NULL,
    CodChip int NULL
);

CREATE TABLE dbo.ServiçosAdicionais (
    CodInterno int IDENTITY(1,1) PRIMARY KEY,
    Descrição varchar(100) NULL
);

CREATE TABLE dbo.ClientesServiçosAdicionais (
    CodCliente int NULL,
    CodServiço int NULL,
    ValorServiço money NULL,
    Manutenção bit NULL,
    Observações varchar(200) NULL,
    DataCadastro datetime NULL,
    Quantidade decimal(18,2) NULL,
    DescontoTotal money NULL
);

CREATE TABLE dbo.ClientesHistóricoServiçosAdicionais (
    CodHistórico int NULL,
    CodServiço int NULL,
    ValorAnterior money NULL,
    NovoValor money NULL,
    QuantidadeAnterior decimal(18,2) NULL,
    NovaQuantidade decimal(18,2) NULL,
    DescontoAnterior money NULL,
    NovoDesconto money NULL
);

CREATE TABLE dbo.TiposFaturamento (
    CodTipoFaturamento int NULL,
    TipoFaturamento varchar(50) NULL,
    Unidade int NULL,
    Inativo bit NULL
);

CREATE TABLE dbo.ProspectsContatos (
    CodCliente int NULL,
    Nome varchar(100) NULL,
    Fone1 varchar(20) NULL,
    Fone2 varchar(20) NULL,
    Celular varchar(20) NULL,
    Fax varchar(20) NULL,
    Email varchar(100) NULL,
    Skype varchar(50) NULL,
    Nascimento datetime NULL,
    Setor varchar(50) NULL,
    Função varchar(50) NULL,
    Observações text NULL
);

CREATE TABLE dbo.ConexãoSigma (
    IdSigma int NULL,
    Unidade int NULL,
    QtDigitosSigma int NULL,
    ParceiraIris int NULL,
    TipoConexão int NULL,
    TokenSigmaCloud ntext NULL
);

CREATE TABLE dbo.ConexãoSigmaAtiva (
    Unidade int NULL,
    ConexãoPadrão bit NULL,
    PesquisaChaveGeral bit NULL
);

CREATE TABLE dbo.Chaves (
    CodCliente int NULL,
    Chave varchar(10) NULL,
    Partição varchar(5) NULL,
    EmpresaSigma int NULL,
    IDMonitoramento int NULL,
    IDParticao int NULL
);

CREATE TABLE dbo.FormasPagto (
    CodFormaPagto int NULL
);

CREATE TABLE dbo.SubContas (
    CodInterno int IDENTITY(1,1) PRIMARY KEY
);

CREATE TABLE dbo.ContasReceber (
    CodInterno int IDENTITY(1,1) PRIMARY KEY,
    Empresa int NULL,
    Operação varchar(20) NULL,
    Cliente int NULL,
    NotaFiscal varchar(20) NULL,
    Série varchar(5) NULL,
    DataEmissão datetime NULL,
    FormaPagamento int NULL,
    Pago bit NULL,
    Número varchar(20) NULL,
    Letra varchar(3) NULL,
    Vencimento datetime NULL,
    VencimentoOriginal datetime NULL,
    ValorDuplicata money NULL,
    DataPagamento datetime NULL,
    Credito money NULL,
    Debito money NULL,
    Saldo money NULL,
    Planílha int NULL,
    Usuário varchar(100) NULL,
    NossoNumero varchar(30) NULL,
    Agrupada bit NULL,
    BloquetoImpresso bit NULL,
    CentroResultados int NULL,
    Remessa bit NULL,
    EventosDuplicata text NULL,
    Observacoes text NULL,
    BoletoLinhaDigitavel varchar(60) NULL,
    BoletoCodigoBarras varchar(50) NULL
);

CREATE TABLE dbo.ContasPagar (
    CodInterno int IDENTITY(1,1) PRIMARY KEY,
    Empresa int NULL,
    Operação varchar(20) NULL,
    Fornecedor int NULL,
    NotaFiscal varchar(20) NULL,
    Série varchar(5) NULL,
    DataEmissão datetime NULL,
    FormaPagamento int NULL,
    Pago bit NULL,
    Número varchar(20) NULL,
    Letra varchar(3) NULL,
    Vencimento datetime NULL,
    VencimentoOriginal datetime NULL,
    ValorDuplicata money NULL,
    DataPagamento datetime NULL,
    Credito money NULL,
    Debito money NULL,
    Saldo money NULL,
    Planílha int NULL,
    Usuário varchar(100) NULL,
    Agrupada bit NULL,
    CentroResultados int NULL,
    Observações text NULL,
    NumCP int NULL,
    EventosDuplicata text NULL,
    Remessa bit NULL
);

CREATE TABLE dbo.ContasReceberAjustes (
    CodDuplicata int NULL,
    Cliente int NULL,
    Empresa int NULL,
    Número varchar(20) NULL,
    Letra varchar(3) NULL,
    RecPag char(1) NULL,
    DataAjuste datetime NULL,
    Ajuste varchar(100) NULL,
    Usuário varchar(100) NULL
);

CREATE TABLE dbo.ContasMovimento (
    Duplicata int NULL,
    DataMovimento datetime NULL,
    FormaPgto varchar(20) NULL,
    Valor money NULL,
    Juros money NULL,
    Usuário varchar(100) NULL,
    RecPag char(1) NULL,
    ObsBaixaAvulsa varchar(100) NULL
);

CREATE TABLE dbo.Produtos (
    CodProduto int NULL,
    Similar int NULL,
    MasterGrade int NULL,
    CodFabricante varchar(30) NULL,
    CodMarca int NULL,
    CodSecao int NULL,
    CodGrupo int NULL,
    CodSubGrupo int NULL,
    CodCategoria int NULL,
    Descriçao varchar(120) NULL,
    DescriçaoNF varchar(120) NULL,
    DescrAlternativa varchar(100) NULL,
    Aplicaçao text NULL,
    Unidade varchar(6) NULL,
    CodUnidade int NULL,
    UnidadesExcessões varchar(100) NULL,
    Conversao decimal(18,4) NULL,
    DataCadastro datetime NULL,
    Alteraçao datetime NULL,
    PreçoAnterior money NULL,
    Preço money NULL,
    PreçoDolar money NULL,
    TipoMoeda varchar(3) NULL,
    Estoque decimal(18,4) NULL,
    Custo money NULL,
    CustoReposição money NULL,
    CustoGerencial money NULL,
    CustoMédio money NULL,
    CustoDolar money NULL,
    Lucro decimal(9,4) NULL,
    Lucro2 decimal(9,4) NULL,
    ComissãoProduto decimal(9,4) NULL,
    Pontos int NULL,
    Localiza1 varchar(20) NULL,
    Localiza2 varchar(20) NULL,
    Localiza3 varchar(20) NULL,
    Minimo int NULL,
    Maximo int NULL,
    Classe char(1) NULL,
    Foto text NULL,
    VendaNegativa bit NULL,
    Cancelado bit NULL,
    CobraLocado bit NULL,
    ItemGeral bit NULL,
    ProdutoKit bit NULL,
    Etiqueta bit NULL,
    SemDevolução bit NULL,
    MovEstoque bit NULL,
    OcultaInventário bit NULL,
    ControlaRastreabilidade bit NULL,
    NãoEnviarAssistência bit NULL,
    AcréscimoInstalação money NULL,
    AcréscimoMensal money NULL,
    CodigoViaseg varchar(20) NULL,
    CodigoBarras varchar(20) NULL,
    GrupoOrçamento varchar(50) NULL,
    NCM varchar(10) NULL,
    CEST varchar(10) NULL,
    SituaçãoTributária varchar(3) NULL,
    CodSituaçãoTributária varchar(3) NULL,
    CSTNContr varchar(3) NULL,
    CSOSN varchar(3) NULL,
    CSOSNNContr varchar(3) NULL,
    SubstituiçãoTributária decimal(9,4) NULL,
    ICMSEntrada decimal(9,4) NULL,
    ICMSSaída decimal(9,4) NULL,
    ReduçãoICMSVenda decimal(9,4) NULL,
    DiferimentoICMSVenda decimal(9,4) NULL,
    IPI decimal(9,4) NULL,
    PercentualImposto decimal(9,4) NULL,
    TributaçãoMonofásicaPisCofins bit NULL,
    SemGETIN bit NULL,
    IsentoFCP bit NULL,
    ScTTD212 bit NULL,
    CstIBSCBS varchar(3) NULL,
    cClassTrib varchar(6) NULL
);

CREATE TABLE dbo.Produtos_Log (
    CodInterno int IDENTITY(1,1) PRIMARY KEY,
    CodProduto int NULL,
    Similar int NULL,
    MasterGrade int NULL,
    CodFabricante varchar(30) NULL,
    CodMarca int NULL,
    CodSecao int NULL,
    CodGrupo int NULL,
    CodSubGrupo int NULL,
    CodCategoria int NULL,
    Descriçao varchar(120) NULL,
    DescriçaoNF varchar(120) NULL,
    DescrAlternativa varchar(100) NULL,
    Aplicaçao text NULL,
    Unidade varchar(6) NULL,
    CodUnidade int NULL,
    UnidadesExcessões varchar(100) NULL,
    Conversao decimal(18,4) NULL,
    DataCadastro datetime NULL,
    Alteraçao datetime NULL,
    PreçoAnterior money NULL,
    Preço money NULL,
    PreçoDolar money NULL,
    TipoMoeda varchar(3) NULL,
    Estoque decimal(18,4) NULL,
    Custo money NULL,
    CustoReposição money NULL,
    CustoGerencial money NULL,
    CustoMédio money NULL,
    CustoDolar money NULL,
    Lucro decimal(9,4) NULL,
    Lucro2 decimal(9,4) NULL,
    ComissãoProduto decimal(9,4) NULL,
    Pontos int NULL,
    Localiza1 varchar(20) NULL,
    Localiza2 varchar(20) NULL,
    Localiza3 varchar(20) NULL,
    Minimo int NULL,
    Maximo int NULL,
    Classe char(1) NULL,
    Foto text NULL,
    VendaNegativa bit NULL,
    Cancelado bit NULL,
    CobraLocado bit NULL,
    ItemGeral bit NULL,
    ProdutoKit bit NULL,
    Etiqueta bit NULL,
    SemDevolução bit NULL,
    MovEstoque bit NULL,
    OcultaInventário bit NULL,
    ControlaRastreabilidade bit NULL,
    NãoEnviarAssistência bit NULL,
    AcréscimoInstalação money NULL,
    AcréscimoMensal money NULL,
    CodigoViaseg varchar(20) NULL,
    CodigoBarras varchar(20) NULL,
    GrupoOrçamento varchar(50) NULL,
    NCM varchar(10) NULL,
    CEST varchar(10) NULL,
    SituaçãoTributária varchar(3) NULL,
    CodSituaçãoTributária varchar(3) NULL,
    CSTNContr varchar(3) NULL,
    CSOSN varchar(3) NULL,
    CSOSNNContr varchar(3) NULL,
    SubstituiçãoTributária decimal(9,4) NULL,
    ICMSEntrada decimal(9,4) NULL,
    ICMSSaída decimal(9,4) NULL,
    ReduçãoICMSVenda decimal(9,4) NULL,
    DiferimentoICMSVenda decimal(9,4) NULL,
    IPI decimal(9,4) NULL,
    PercentualImposto decimal(9,4) NULL,
    TributaçãoMonofásicaPisCofins bit NULL,
    SemGETIN bit NULL,
    IsentoFCP bit NULL,
    ScTTD212 bit NULL,
    UsuárioGravação varchar(100) NULL,
    DataHora datetime NULL
);

CREATE TABLE dbo.TiposEstoque (
    CodEstoque int NULL
);

CREATE TABLE dbo.LocalizaProdutos (
    CodEmpresa int NULL,
    CodProduto int NULL,
    TipoEstoque int NULL,
    Estoque decimal(18,4) NULL,
    Localiza1 varchar(20) NULL,
    Localiza2 varchar(20) NULL,
    Localiza3 varchar(20) NULL,
    Minimo int NULL,
    Maximo int NULL,
    Classe char(1) NULL,
    Preço money NULL,
    Custo money NULL,
    CustoReposição money NULL,
    CustoGerencial money NULL,
    CustoMédio money NULL,
    EventosProduto text NULL
);

CREATE TABLE dbo.HistóricoCustos (
    Planílha int NULL,
    CodProduto int NULL,
    DescriçãoProduto varchar(120) NULL,
    Atualização datetime NULL,
    Entrada datetime NULL,
    Quantidade decimal(18,4) NULL,
    Custo money NULL,
    CustoReposição money NULL,
    CustoMédio money NULL,
    CustoGerencial money NULL,
    PreçoVenda money NULL,
    Conciliadora int NULL,
    Operação varchar(100) NULL,
    TextoAlteração varchar(200) NULL,
    Usuário varchar(100) NULL
);

CREATE TABLE dbo.CorrigeLocados (
    CodCliente int NULL,
    CodProduto int NULL,
    Quantidade decimal(18,4) NULL,
    Data datetime NULL,
    Responsável varchar(100) NULL,
    Modalidade char(1) NULL
);

CREATE TABLE dbo.GRIntegrações (
    CodInterno int IDENTITY(1,1) PRIMARY KEY,
    Unidade int NULL,
    Apelido varchar(50) NULL,
    TipoIntegração int NULL
);

CREATE TABLE dbo.GRVeículos (
    CodInterno int IDENTITY(1,1) PRIMARY KEY,
    Cliente int NULL,
    Tipo char(1) NULL,
    TipoVeículo int NULL,
    Placa varchar(10) NULL,
    Ativo bit NULL,
    Inclusão datetime NULL,
    Exclusão datetime NULL,
    Modelo varchar(50) NULL,
    Combustível char(1) NULL,
    Ano varchar(5) NULL,
    Cor varchar(20) NULL,
    Renavam varchar(11) NULL,
    Chassis varchar(17) NULL,
    Voltagem varchar(10) NULL,
    ValorVeículo money NULL,
    ValorLocação money NULL,
    ValorRepasse money NULL,
    ValorSeguro money NULL,
    ValorAssistência money NULL,
    ValorBloqueio money NULL,
    Seguro bit NULL,
    Assistência bit NULL,
    UsaBloqueio bit NULL,
    ReleInvertido bit NULL,
    LocalSirene varchar(50) NULL,
    LocalBotão varchar(50) NULL,
    ControlaPreventiva bit NULL,
    TempoPreventiva int NULL,
    DadosPreventiva varchar(100) NULL,
    FulltrackCode varchar(50) NULL,
    Observações varchar(200) NULL,
    ObsVeículo text NULL
);

CREATE TABLE dbo.ReajusteVeículos (
    CodCliente int NULL,
    Planílha int NULL,
    CodVeículo int NULL,
    ValorMensal money NULL,
    ValorLocação money NULL,
    DataAlteração datetime NULL,
    Usuário varchar(100) NULL
);

CREATE TABLE dbo.GRVeículosServiçosAdicionais (
    CodVeículo int NULL,
    CodServiço int NULL,
    ValorServiço money NULL
);

CREATE TABLE dbo.GRChip (
    CodInterno int IDENTITY(1,1) PRIMARY KEY,
    DDI varchar(3) NULL,
    DDD varchar(3) NULL,
    Linha varchar(15) NULL,
    Operadora int NULL,
    Serial varchar(30) NULL,
    Unidade int NULL,
    DataCadastro datetime NULL,
    LogChip text NULL,
    GRIntegração int NULL,
    FulltrackCode varchar(50) NULL
);

CREATE TABLE dbo.GrVeículosChip (
    CodVeículo int NULL,
    CodChip int NULL
);

CREATE TABLE dbo.GRRastreador (
    CodInterno int IDENTITY(1,1) PRIMARY KEY,
    IDChip varchar(30) NULL,
    Modelo varchar(50) NULL,
    IDVersão varchar(20) NULL,
    Unidade int NULL,
    TelvotraProtocolo int NULL,
    TelvotraModelo int NULL,
    DataCadastro datetime NULL,
    LogRastreador text NULL,
    GRIntegração int NULL,
    FulltrackCode varchar(50) NULL
);

CREATE TABLE dbo.GRVeículosRastreador (
    CodVeículo int NULL,
    CodRastreador int NULL
);

CREATE TABLE dbo.SACQuestões (
    CodInterno int IDENTITY(1,1) PRIMARY KEY,
    TipoAvaliação char(1) NULL,
    Ordem int NULL,
    Questão varchar(200) NULL,
    TPSimNão bit NULL,
    Unidade int NULL
);

-- Seed ------------------------------------------------------------------------------------------

INSERT INTO sys.database_files (file_id, name) VALUES (1, 'Aries_Data');

INSERT INTO dbo.Unidades (CodUnidade, Unidade) VALUES (1, 'MATRIZ');

INSERT INTO dbo.Empresas (CodEmpresa, Unidade) VALUES (1, 1);

INSERT INTO dbo.Senhas (Usuário, Senhasis, UsuárioInativo, EmailCadastro, Funcionário) VALUES ('TESTE', 'HIJK', 0, 'teste@example.com', NULL);

INSERT INTO dbo.SenhasUnidades (Usuário, Unidade) VALUES ('TESTE', 1);

-- Code counters read and advanced by SelectDadoEntidadeIncrement: 11 clients, 9 products,
-- 16 spreadsheet (Planílha) numbers, 346 cost reconciliations.
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (11, '0', 'CLIENTES');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (9, '0', 'PRODUTOS');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (16, '0', 'PLANILHA');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (346, '0', 'CONCILIADORA');

-- Entity 1: the states; Codigo holds the UF that the customer validation compares with.
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'AC', 'ACRE');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'AL', 'ALAGOAS');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'AP', 'AMAPÁ');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'AM', 'AMAZONAS');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'BA', 'BAHIA');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'CE', 'CEARÁ');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'DF', 'DISTRITO FEDERAL');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'ES', 'ESPÍRITO SANTO');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'GO', 'GOIÁS');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'MA', 'MARANHÃO');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'MT', 'MATO GROSSO');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'MS', 'MATO GROSSO DO SUL');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'MG', 'MINAS GERAIS');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'PA', 'PARÁ');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'PB', 'PARAÍBA');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'PR', 'PARANÁ');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'PE', 'PERNAMBUCO');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'PI', 'PIAUÍ');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'RJ', 'RIO DE JANEIRO');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'RN', 'RIO GRANDE DO NORTE');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'RS', 'RIO GRANDE DO SUL');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'RO', 'RONDÔNIA');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'RR', 'RORAIMA');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'SC', 'SANTA CATARINA');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'SP', 'SÃO PAULO');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'SE', 'SERGIPE');
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve) VALUES (1, 'TO', 'TOCANTINS');

-- The payment form (19) and result centres (43 receivable/customers, 191 payable) that the
-- conversions write when the sheet leaves them empty.
INSERT INTO dbo.FormasPagto (CodFormaPagto) VALUES (19);
INSERT INTO dbo.SubContas (CodInterno) VALUES (43);
INSERT INTO dbo.SubContas (CodInterno) VALUES (191);

-- One stock type: PRODUTOS writes a LocalizaProdutos row per company and stock type.
INSERT INTO dbo.TiposEstoque (CodEstoque) VALUES (1);

-- The monitoring company that CHAVES_MONITORAMENTO rows name (EMPRESA_SISTEMA_MONITORAMENTO = 1).
INSERT INTO dbo.ConexãoSigma (IdSigma, Unidade, QtDigitosSigma) VALUES (1, 1, 4);
