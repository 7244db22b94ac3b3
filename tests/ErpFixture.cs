using System.Configuration;
using Quamevik.ConversorPadrao.Application.Controllers;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quamevik.ConversorPadrao.Tests
{
    /// <summary>
    /// The ERP as the program opens it after login: InfraController on the SQL Server stand-in,
    /// with the structure update run once.
    /// </summary>
    public class ErpFixture
    {
        public static string Conexao => ConfigurationManager.AppSettings["ConexaoErp"];

        public InfraController Controller { get; }

        public ErpFixture()
        {
            Controller = new InfraController(Conexao);
            UpdateEstruturasController.Update();
        }
    }

    [CollectionDefinition("ERP")]
    public class ErpCollection : ICollectionFixture<ErpFixture> { }
}
