/*
 * Exercises the infrastructure layer against the shared ERP database. It covers ServiceContext
 * commands, parameters and transactions, login and password checks through InfraController,
 * connection strings read from an INI file, GenericRepositorio inserts and updates, structure
 * updates and schema reads. The tests belong to the "ERP" collection. They therefore run after the
 * fixture has built an InfraController on the configured connection and run the structure update,
 * and they never run in parallel.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Shared;
using Quamevik.ConversorPadrao.Domain.Data.Management;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Infra.Context;
using Quamevik.ConversorPadrao.Infra.Repositorios.Generic;
using Xunit;

namespace Quamevik.ConversorPadrao.Tests
{
    [Collection("ERP")]
    public class InfraTests
    {
        /// <summary>
        /// A fresh context per test, built from the configured connection string.
        /// </summary>
        private readonly ServiceContext contexto = new ServiceContext(ErpFixture.Conexao);

        [Fact]
        public void ServiceContext_ComandosComParametrosETransacaoDesfeita()
        {
            // The random name limits every later query to this run's row; code 77 repeats on every
            // run, so the filters also use the name.
            var nome = "Unidade " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal(1, contexto.Execute("INSERT INTO Unidades (CodUnidade, Unidade) VALUES (@CodUnidade, @Nome)", new { CodUnidade = 77, Nome = nome }));
            // The name is passed upper-cased yet still matches the inserted one, so this relies on
            // the database comparing text without regard to case.
            Assert.Equal(nome, contexto.ExecuteScalar("SELECT TOP 1 Unidade FROM Unidades WITH (NOLOCK) WHERE CodUnidade = @CodUnidade AND Unidade = @Nome", new { CodUnidade = 77, Nome = nome.ToUpper() }));

            // ISNULL keeps the computed column from turning NULL, so Texto is always the name plus
            // "!".
            var tabela = contexto.Query("SELECT CodUnidade, ISNULL(Unidade, '') + '!' AS Texto FROM Unidades WHERE Unidade = @Nome", new { Nome = nome });
            Assert.Equal(77, Convert.ToInt32(tabela.Rows[0]["CodUnidade"]));
            Assert.Equal(nome + "!", tabela.Rows[0]["Texto"]);
            // CountUnidade takes a WHERE fragment plus parameters and returns the count in
            // Quantidade.
            Assert.Equal(1, new GenericRepositorio(contexto).CountUnidade("Unidade = @Nome", new { Nome = nome }).Quantidade);

            // Every command of the transaction is undone, not only those before the first Execute.
            contexto.StartTransaction();
            // An UPDATE sent through ExecuteScalar still belongs to the transaction. A final count
            // of 1 shows that the rename and both inserts were undone and only the row from before
            // the transaction survives.
            contexto.ExecuteScalar("UPDATE Unidades SET Unidade = 'desfeito' WHERE Unidade = @Nome", new { Nome = nome });
            contexto.Execute("INSERT INTO Unidades (CodUnidade, Unidade) VALUES (78, @Nome)", new { Nome = nome });
            contexto.Execute("INSERT INTO Unidades (CodUnidade, Unidade) VALUES (79, @Nome)", new { Nome = nome });
            contexto.Rollback();
            // After Rollback the context reports no transaction, so later commands run on their
            // own.
            Assert.False(contexto.EmTransacao());
            Assert.Equal(1, contexto.ExecuteScalar("SELECT COUNT(*) FROM Unidades WHERE Unidade = @Nome", new { Nome = nome }));

            // An error while the rows are read leaves no open reader on the connection.
            Assert.Throws<SqlException>(() => contexto.Query("SELECT CodUnidade FROM Unidades WHERE Unidade = @Nome; SELECT Nada FROM TabelaQueNaoExiste", new { Nome = nome }));
            // The second query on the same context shows that it still accepts commands after the
            // failed batch. 208 is the number SQL Server reports for an unknown object name.
            var erro = Assert.Throws<SqlException>(() => contexto.Query("SELECT Nada FROM TabelaQueNaoExiste"));
            Assert.Equal(208, erro.Number);
        }

        [Fact]
        public void Login_UsuarioDoErpComSenhaCertaEErradaEAdminRecusado()
        {
            var controller = InfraController.Instancia;

            // A wrong ERP password returns false instead of throwing. The right one returns true
            // and fills SessaoUsuario.Instancia.
            Assert.False(controller.LoginUsuario("TESTE", "4321"));
            Assert.True(controller.LoginUsuario("TESTE", "1234"));

            // The session read after login holds the user, unit 1 as current unit, the unit codes
            // as longs, and no converter-admin flag.
            var sessao = SessaoUsuario.Instancia;
            Assert.Equal("TESTE", sessao.Usuario);
            Assert.Equal(1, sessao.CodUnidade);
            Assert.Contains(1L, sessao.Unidades);
            Assert.False(sessao.AdminConversor);
            // O acesso vai para o serviço de métricas (o stand-in web).
            controller.RegistrarLogin(sessao);
            // The test checks only that registering login and logoff in turn does not throw.
            controller.RegistrarLogoff(sessao);

            // For ADMIN, refusal comes as an exception whose message names the user, not as false.
            var recusa = Assert.Throws<Exception>(() => controller.LoginUsuario("ADMIN", "1234"));
            Assert.Contains("ADMIN", recusa.Message);
        }

        [Fact]
        public void Liberacao_SenhaDeCadaUsuarioComparadaComAGravada()
        {
            var controller = InfraController.Instancia;
            // The row is deleted first so that reruns don't fail on a duplicate. The password is
            // stored through CriptografiaSenha.Criptografar, the form UserPasswordValidate checks
            // against.
            contexto.Execute("DELETE FROM Senhas WHERE Usuário = 'ADMIN'");
            contexto.Execute("INSERT INTO Senhas (Usuário, Senhasis) VALUES ('ADMIN', @Senha)", new { Senha = CriptografiaSenha.Criptografar("4321") });

            Assert.True(controller.UserPasswordValidate("TESTE", "1234"));
            Assert.False(controller.UserPasswordValidate("TESTE", "4321"));
            Assert.True(controller.UserPasswordValidate("ADMIN", "4321"));
            Assert.False(controller.UserPasswordValidate("ADMIN", "1234"));
            // An unknown user with an empty password gives false rather than an exception.
            Assert.False(controller.UserPasswordValidate("NINGUEM", ""));
        }

        [Fact]
        public void ConexaoErp_PeloConfigIniDoErpEBaseSemAriesDataRecusada()
        {
            // Server, user and password are copied from the configured connection into an INI file
            // that first names master as the database.
            var erp = new SqlConnectionStringBuilder(ErpFixture.Conexao);
            var ini = Path.GetTempFileName();
            File.WriteAllText(ini, $"[Banco de Dados]\nServidor={erp.DataSource}\nBanco=master\nUsuário={erp.UserID}\nSenha={erp.Password}\n");
            // On master, TestaConexao throws and ValidaBaseService does not report "Aries_Data".
            // Once the ERP catalog replaces master, both calls succeed.
            Assert.ThrowsAny<Exception>(() => new InfraController(DbConnectionHandler.ObterStringConexao(ini)).TestaConexao());
            Assert.NotEqual("Aries_Data", new GenericRepositorio(new ServiceContext(DbConnectionHandler.ObterStringConexao(ini))).ValidaBaseService());

            File.WriteAllText(ini, File.ReadAllText(ini).Replace("master", erp.InitialCatalog));
            var controller = new InfraController(DbConnectionHandler.ObterStringConexao(ini));
            Assert.True(controller.TestaConexao());
            Assert.True(controller.ValidaBaseService());
        }

        [Fact]
        public void PersistService_ClienteInseridoEDepoisAtualizado()
        {
            var repositorio = new GenericRepositorio(contexto);
            // The legacy code is unique per run, while CodCliente 9001 repeats; updates and reads
            // therefore go by the legacy code.
            var legado = "T" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var cliente = new Clientes { CodCliente = "9001", CodClienteLegado = legado, Nome = "Cliente de Teste", Estado = "SC", Unidade = 1, Convertido = true };

            repositorio.PersistService(TabelasServiceEnum.Clientes, cliente, OperacaoDbEnum.Insert);
            cliente.Nome = "Cliente Atualizado";
            // The WHERE fragment's parameter is filled from the entity's own property of the same
            // name.
            repositorio.PersistService(TabelasServiceEnum.Clientes, cliente, OperacaoDbEnum.Update, "CodClienteLegado = @CodClienteLegado");

            var linhas = contexto.Query("SELECT Nome, Estado FROM Clientes WHERE CodClienteLegado = @CodClienteLegado", new { CodClienteLegado = legado });
            // A single row shows that the update changed the inserted row instead of adding one.
            Assert.Single(linhas.Rows);
            Assert.Equal("Cliente Atualizado", linhas.Rows[0]["Nome"]);
            Assert.Equal("SC", linhas.Rows[0]["Estado"]);

            // The client's chip is updated in the table its insert writes to.
            var chip = new ClientesChip { CodCliente = "9001", CodChip = Convert.ToInt64(legado.Substring(1, 7), 16) };
            // CodChip is seven hex digits of the legacy code. For example, "T0a1b2c3…" gives
            // 0x0A1B2C3 = 10597059, at most 0xFFFFFFF.
            repositorio.PersistService(TabelasServiceEnum.ClientesChip, chip, OperacaoDbEnum.Insert);
            var antigo = chip.CodChip;
            chip.CodChip++;
            // The extra object supplies @Antigo, because the entity already holds the new value.
            repositorio.PersistService(TabelasServiceEnum.ClientesChip, chip, OperacaoDbEnum.Update, "CodChip = @Antigo", new { Antigo = antigo });
            Assert.Equal(1, contexto.ExecuteScalar("SELECT COUNT(*) FROM ClientesChip WHERE CodChip = @CodChip", new { chip.CodChip }));

            // An Update without a WHERE fragment is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => repositorio.PersistService(TabelasServiceEnum.Clientes, cliente, OperacaoDbEnum.Update));
        }

        [Fact]
        public void AtualizacaoDeEstruturas_CriaTabelasEColunasELimpaSistemaLegado()
        {
            var repositorio = new GenericRepositorio(contexto);

            repositorio.CriaIdConversao();
            repositorio.CriaLogsConversao();
            var coluna = "Coluna" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal(0, repositorio.ValidaColunaExistente("Unidades", coluna).Quantidade);
            // The repeated call shows that adding an existing column neither fails nor duplicates
            // it.
            repositorio.UpdateEstruturas("Unidades", coluna, "Varchar(12)");
            repositorio.UpdateEstruturas("Unidades", coluna, "Varchar(12)");
            Assert.Equal(1, repositorio.ValidaColunaExistente("Unidades", coluna).Quantidade);

            // Uma base antiga ainda com SistemaLegado: o nome vira migração e a coluna sai.
            contexto.Execute("ALTER TABLE Clientes ADD SistemaLegado Varchar(50)");
            // The inserted value gives the adjustment a name to carry over. Dropping the column
            // lets this ALTER succeed again on the next run.
            contexto.Execute("INSERT INTO Clientes (Nome, SistemaLegado) VALUES ('Cliente Antigo', 'SISTEMA ANTIGO')");
            repositorio.AjusteSistemaLegado("SistemaLegado");
            Assert.Equal(0, repositorio.ValidaColunaExistente("Clientes", "SistemaLegado").Quantidade);
            Assert.Equal(1, contexto.ExecuteScalar("SELECT COUNT(*) FROM LogsConversor WHERE IdMigracao = @IdMigracao", new { IdMigracao = "SISTEMA ANTIGO" }));
        }

        [Fact]
        public void ValidacaoCampos_LeEsquemaDoErp()
        {
            var repositorio = new GenericRepositorio(contexto);

            // Column metadata comes back as text: length "9", nullable "YES".
            var cep = repositorio.ValidacaoCampos("Clientes", "CEP");
            Assert.Equal("varchar", cep.DataType);
            Assert.Equal("9", cep.CharacterLength);
            Assert.Equal("YES", cep.IsNullable);
            // An unknown column yields an object with a null DataType, not null or an exception.
            Assert.Null(repositorio.ValidacaoCampos("Clientes", "ColunaInexistente").DataType);

        }
    }
}
