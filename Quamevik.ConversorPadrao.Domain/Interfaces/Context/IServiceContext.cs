/*
 * Disposable database context exposing three raw SQL calls: Execute returns an int, Query returns
 * a DataTable and ExecuteScalar returns one object. Each call takes optional parameter objects and
 * a timeout.
 */
using System;
using System.Data;

namespace Quamevik.ConversorPadrao.Domain.Interfaces.Context
{
    public interface IServiceContext : IDisposable
    {
        int Execute(string sql, object commandParam = null, object commandParam2 = null, int? commandTimeout = null);
        DataTable Query(string sql, object commandParam = null, int? commandTimeout = null);
        object ExecuteScalar(string sql, object commandParam = null, int? commandTimeout = null);
    }
}
