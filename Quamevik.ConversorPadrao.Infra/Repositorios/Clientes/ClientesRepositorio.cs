/*
 * Reads client data for the conversion from the Clientes and ClientesGR tables, writing nothing.
 * Each public method takes its SQL text from a matching private Script method. It runs that SQL
 * through the shared ServiceContext given to the constructor, using ExecuteScalar for single
 * values and Query for DataTable results. Raw values are mapped through the AppExtension Default
 * helpers, each given a default such as 0 or an empty string. The methods that take a where string
 * splice it into the SQL and bind its values from the param object. No call order is required
 * between methods.
 */
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios;
using Quamevik.ConversorPadrao.Infra.Context;
using System.Data;
using Quamevik.ConversorPadrao.Application.Shared;
using static Quamevik.ConversorPadrao.Application.Shared.AppExtension;

namespace Quamevik.ConversorPadrao.Infra.Repositorios.Clientes
{
    public class ClientesRepositorio : IClientesRepositorio
    {
        /// <summary>
        /// Context used by every query here; this class only stores it and never opens, closes or
        /// disposes it.
        /// </summary>
        private readonly ServiceContext serviceContext;

        public ClientesRepositorio(ServiceContext serviceContext)
        {
            this.serviceContext = serviceContext;
        }

        /// <summary>
        /// Reads the Convertido flag of one client as an int, with 0 handed to DefaultInt as the
        /// default for an absent client or a null flag.
        /// </summary>
        public ClienteConvertidoQueryResult ClienteConvertidoVerificacao(long codCliente)
        {
            return new ClienteConvertidoQueryResult
            {
                Convertido = AppExtension.DefaultInt(serviceContext.ExecuteScalar(ScriptClienteConvertidoVerificacao(), new { CodCliente = codCliente }, null), 0)
            };
        }

        /// <summary>
        /// TOP 1 caps the match at a single row; the empty string is the default passed for an
        /// unknown client or a null UsuárioCadastro.
        /// </summary>
        public UsuarioCadastroQueryResult ClienteUsuarioCadastro(long codCliente)
        {
            return new UsuarioCadastroQueryResult
            {
                Usuario = AppExtension.DefaultString(serviceContext.ExecuteScalar(ScriptClienteUsuarioCadastro(), new { CodCliente = codCliente }, null), "")
            };
        }


        /// <summary>
        /// Returns the highest CodCliente in Clientes, because its script selects MAX(CodCliente),
        /// read as int with 0 as default; for example, codes 1, 5 and 9 give 9.
        /// </summary>
        public int CountClientesConvertidos()
        {
            return AppExtension.DefaultInt(serviceContext.ExecuteScalar(ScriptCountClientesConvertidos(), null, null), 0);
        }

        /// <summary>
        /// Only the first ClientesGR row of the client is used, since the loop returns on its first
        /// pass; with no rows the result is a newly constructed ValorGrQueryResult.
        /// </summary>
        public ValorGrQueryResult SelectValorGr(long codCliente)
        {
            DataTable dataTable = serviceContext.Query(ScriptSelectValorGr(), new { CodCli = codCliente }, null);
            if (dataTable.Rows.Count > 0)
            {
                foreach (DataRow dr in dataTable.Rows)
                {
                    return new ValorGrQueryResult
                    {
                        Valor = AppExtension.DefaultDecimal(dr["GRVeículo"], 0)
                    };
                }
            }
            return new ValorGrQueryResult();
        }

        public CodInternoQueryResult SelectCodCliente(string where, object param)
        {
            DataTable dataTable = serviceContext.Query(ScriptSelectCodCliente(where), param, null);
            if(dataTable.Rows.Count > 0)
            {
                foreach(DataRow dr in dataTable.Rows)
                {
                    return new CodInternoQueryResult
                    {
                        Cod = AppExtension.DefaultLong(dr["CodCliente"], 0)
                    };
                }
            }
            return new CodInternoQueryResult();
        }

        /// <summary>
        /// Highest CodCliente in Clientes, read as long with 0 as default, e.g. 0 when the table is
        /// empty and MAX yields NULL.
        /// </summary>
        public CodInternoQueryResult SelectUltimoCodCliente()
        {
            return new CodInternoQueryResult
            {
                Cod = AppExtension.DefaultLong(serviceContext.ExecuteScalar(ScriptSelectUltimoCodCliente(), null, null), 0)
            };
        }

        public CodInternoQueryResult SelectCodClienteTelvoTra(string conversionUser, int idClienteTelvotra)
        {
            return new CodInternoQueryResult
            {
                Cod = AppExtension.DefaultLong(serviceContext.ExecuteScalar(ScriptSelectCodClienteTelvoTra(), new { ConversionUser = conversionUser, CodClienteLegado = idClienteTelvotra }, null), 0)
            };
        }

        public EmpresaQueryResult SelectClienteEmpresa(long codCliente)
        {
            return new EmpresaQueryResult
            {
                Empresa = AppExtension.DefaultLong(serviceContext.ExecuteScalar(ScriptSelectClienteEmpresa(), new { CodCli = codCliente }, null), 0)
            };
        }

        /// <summary>
        /// Each row overwrites the same object, so with several rows the last one wins and with
        /// none the object keeps its initial values; PrimeiroFaturamento gets null as default and
        /// Modalidade a space.
        /// </summary>
        public ClienteDadosFaturamento SelectClienteDadosFaturamento(long codCliente)
        {
            ClienteDadosFaturamento clienteDadosFaturamento = new ClienteDadosFaturamento();
            DataTable dataTable = serviceContext.Query(ScriptSelectClienteDadosFaturamento(), new { CodCli = codCliente }, null);
            foreach (DataRow row in dataTable.Rows)
            {
                clienteDadosFaturamento.Empresa = AppExtension.DefaultLong(row["Empresa"], 0);
                clienteDadosFaturamento.TipoFaturamento = AppExtension.DefaultString(row["TipoFaturamento"], "");
                clienteDadosFaturamento.DiaVencimento = AppExtension.DefaultInt(row["DiaVencimento"], 0);
                clienteDadosFaturamento.PrimeiroFaturamento = AppExtension.DefaultDateTime(row["PrimeiroFaturamento"], null);
                clienteDadosFaturamento.Modalidade = AppExtension.DefaultChar(row["Modalidade"], ' ');
            }
            return clienteDadosFaturamento;
        }

        /// <summary>
        /// Takes the client code as a string and returns CodClienteLegado as text, with an empty
        /// string as default for an unknown client.
        /// </summary>
        public string SelectCodClienteLegado(string codCliente)
        {
            return AppExtension.DefaultString(serviceContext.ExecuteScalar(ScriptSelectCodClienteLegado(), new { CodCli = codCliente }, null), "");
        }

        /// <summary>
        /// COUNT(1) always yields one row, so this returns how many ClientesGR rows belong to the
        /// client, 0 when there are none.
        /// </summary>
        public int CountClienteGr(long codCliente)
        {
            return AppExtension.DefaultInt(serviceContext.ExecuteScalar(ScriptCountClienteGr(), new { CodCliente = codCliente }, null), 0);
        }

        private string ScriptClienteConvertidoVerificacao()
        {
            return @"
                SELECT Convertido
                FROM Clientes
                WHERE CodCliente = @CodCliente
            ";
        }

        private string ScriptClienteUsuarioCadastro()
        {
            return @"
                SELECT TOP 1 UsuárioCadastro
                FROM Clientes
                WHERE CodCliente = @CodCliente
            ";
        }

        private string ScriptCountClientesConvertidos()
        {
            return @"
                SELECT Max(CodCliente) 
                FROM Clientes
            ";
        }

        private string ScriptSelectValorGr()
        {
            return @"
                SELECT GRVeículo
                FROM ClientesGR
                WHERE CodCliente = @CodCli
            ";
        }

        private string ScriptSelectCodCliente(string where)
        {
            return $@"
                SELECT CodCliente
                FROM Clientes
                WHERE {where}
            ";
        }

        private string ScriptSelectUltimoCodCliente()
        {
            return @"
                SELECT MAX(CodCliente)
                FROM Clientes
            ";
        }

        private string ScriptSelectCodClienteTelvoTra()
        {
            return @"
                SELECT CodCliente 
                FROM Clientes 
                WHERE Convertido = 1 AND UsuárioCadastro = @ConversionUser AND CodClienteLegado = @CodClienteLegado
            ";
        }

        private string ScriptSelectClienteEmpresa()
        {
            return @"
                SELECT Empresa
                FROM Clientes
                WHERE CodCliente = @CodCli
            ";
        }

        private string ScriptSelectClienteDadosFaturamento()
        {
            return @"
                SELECT Empresa, TipoFaturamento, DiaVencimento, PrimeiroFaturamento, Modalidade 
                FROM Clientes 
                WHERE CodCliente = @CodCli
            ";
        }


        private string ScriptSelectCodClienteLegado()
        {
            return @"
                SELECT CodClienteLegado
                FROM Clientes
                WHERE CodCliente = @CodCli
            ";
        }

        private string ScriptCountClienteGr()
        {
            return @"
                SELECT COUNT(1)
                FROM ClientesGR
                WHERE CodCliente = @CodCliente
            ";
        }
    }
}
