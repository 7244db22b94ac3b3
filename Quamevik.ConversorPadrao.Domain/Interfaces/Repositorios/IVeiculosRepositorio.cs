/*
 * Declares Veiculos access: ClientesGR update and insert by client code, SelectValor by placa,
 * billing data by client, and where-filtered internal-code and count queries.
 */
using Quamevik.ConversorPadrao.Domain.Dtos;

namespace Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios
{
    public interface IVeiculosRepositorio
    {
        void UpdateClientesGR(int ativo, long codCliente);
        void InsertClientesGR(long codCliente);
        ValoresVeiculoQueryResult SelectValor(string placa);
        FaturamentoDadosCliQueryResult SelectDadosFaturamento(long codCliente);
        CodInternoQueryResult SelectCodInternoVeiculo(string where, object param);
        QuantidadeQueryResult CountVeiculos(string where, object param);
    }
}
