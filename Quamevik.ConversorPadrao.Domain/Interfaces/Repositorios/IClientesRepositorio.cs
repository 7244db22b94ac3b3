/*
 * Client data access: checks and counts converted clients, and fetches a client's registering
 * user, GR value, company and billing data. It also resolves client codes from a where clause, the
 * last code, a Telvotra id or a legacy code.
 */
using Quamevik.ConversorPadrao.Domain.Dtos;

namespace Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios
{
    public interface IClientesRepositorio
    {
        ClienteConvertidoQueryResult ClienteConvertidoVerificacao(long codCliente);
        UsuarioCadastroQueryResult ClienteUsuarioCadastro(long codCliente);
        int CountClientesConvertidos();
        ValorGrQueryResult SelectValorGr(long codCliente);
        CodInternoQueryResult SelectCodCliente(string where, object param);
        CodInternoQueryResult SelectUltimoCodCliente();
        CodInternoQueryResult SelectCodClienteTelvoTra(string conversionUser, int IdClienteTelvotra);
        EmpresaQueryResult SelectClienteEmpresa(long codCliente);
        ClienteDadosFaturamento SelectClienteDadosFaturamento(long codCliente);
        /// <summary>
        /// Takes and returns the code as a string, unlike the long codes used by the other members.
        /// </summary>
        string SelectCodClienteLegado(string codCliente);
        int CountClienteGr(long codCliente);
    }
}
