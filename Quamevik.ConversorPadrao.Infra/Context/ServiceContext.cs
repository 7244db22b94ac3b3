/*
 * Runs SQL Server commands over one connection that the constructor opens and every call reuses,
 * with at most one transaction that each command joins while it is open. Execute, ExecuteScalar
 * and Query follow the same path. Each reopens the connection if it is not open, builds a command
 * and binds parameters from an object's public fields or properties by reflection. It then runs
 * the command and retries client timeouts and some deadlocks. The retry counter _tentativas is per
 * instance and shared by all three methods. StartTransaction must come before Commit or Rollback,
 * and those two do nothing when no transaction is active.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Threading;

namespace Quamevik.ConversorPadrao.Infra.Context
{
    public class ServiceContext : Domain.Interfaces.Context.IServiceContext, IDisposable
    {
        /// <summary>
        /// Null when no transaction is open; every command is assigned this value, so while it is
        /// set all commands run inside it.
        /// </summary>
        private SqlTransaction _dbTransaction;
        private readonly SqlConnection _sqlConnection;
        /// <summary>
        /// Depth of nested retries: it is raised before each retry call and lowered in that call's
        /// finally, so it is back at 0 once the outermost call ends, whether it succeeds or throws.
        /// </summary>
        private int _tentativas;

        /// <summary>
        /// Also decides whether a deadlock may be retried.
        /// </summary>
        public bool EmTransacao() => _dbTransaction != null;

        /// <summary>
        /// The connection opens here, so a bad connection string or an unreachable server throws
        /// from the constructor.
        /// </summary>
        public ServiceContext(string connectionString)
        {
            _sqlConnection = new SqlConnection(connectionString);
            _sqlConnection.Open();
        }

        public void Dispose()
        {
            _sqlConnection?.Close();
        }

        public bool GetStatus()
        {
            return _sqlConnection.State == ConnectionState.Open && _sqlConnection != null;
        }

        /// <summary>
        /// Runs a statement without a result set and returns the row count given by
        /// ExecuteNonQuery. Both parameter objects are bound into the same command, so the SQL can
        /// use names from either.
        /// </summary>
        public int Execute(string sql, object commandParam1 = null, object commandParam2 = null, int? commandTimeout = null)
        {
            try
            {
                // A connection that was closed since the last call is reopened before the command
                // is built.
                Reconnection(GetStatus());

                using (var cmd = new SqlCommand(sql, _sqlConnection))
                {
                    cmd.Transaction = _dbTransaction;

                    AddParameters(cmd, commandParam1);
                    // This second call repeats the DBNull pass over every parameter on the
                    // command, including those already bound from the first object.
                    AddParameters(cmd, commandParam2);

                    if (commandTimeout.HasValue)
                        cmd.CommandTimeout = commandTimeout.Value;

                    var result = cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();
                    return result;
                }
            }
            catch (SqlException e)
            {
                // Number -2 is a client timeout and 1205 is a deadlock victim; both are retried
                // after a 6 second pause, up to three times. A deadlock inside a transaction is
                // not retried: the server has already rolled the transaction back.
                if ((e.Number == -2 || (e.Number == 1205 && !EmTransacao())) && _tentativas < 3)
                {
                    Thread.Sleep(6000);
                    // A given timeout grows by 6000 on each retry; a null one stays null under
                    // lifted arithmetic, so the retried command keeps the default timeout.
                    commandTimeout += 6000;
                    // Worked case: failures seen with the counter at 0, 1 and 2 are retried, and a
                    // fourth failure finds 3 and is rethrown, so at most four attempts are made.
                    _tentativas++;
                    try
                    {
                        return Execute(sql, commandParam1, commandParam2, commandTimeout);
                    }
                    finally
                    {
                        // Lowering the counter in finally unwinds the depth as each nested call
                        // returns or throws, so a later call on this instance starts again at
                        // zero.
                        _tentativas--;
                    }
                }
                throw e;
            }
        }

        /// <summary>
        /// Returns the first column of the first row, using the same reconnect, bind and retry
        /// steps as Execute but with one parameter object.
        /// </summary>
        public object ExecuteScalar(string sql, object commandParam = null, int? commandTimeout = null)
        {
            try
            {
                Reconnection(GetStatus());

                using (var cmd = new SqlCommand(sql, _sqlConnection))
                {
                    cmd.Transaction = _dbTransaction;

                    AddParameters(cmd, commandParam);

                    if (commandTimeout.HasValue)
                        cmd.CommandTimeout = commandTimeout.Value;

                    // Like Execute, this does not commit an active transaction.
                    var result = cmd.ExecuteScalar();

                    cmd.Parameters.Clear();

                    return result;
                }
            }
            catch (SqlException e)
            {
                if ((e.Number == -2 || (e.Number == 1205 && !EmTransacao())) && _tentativas < 3)
                {
                    Thread.Sleep(6000);
                    commandTimeout += 6000;
                    _tentativas++;
                    try
                    {
                        return ExecuteScalar(sql, commandParam, commandTimeout);
                    }
                    finally
                    {
                        _tentativas--;
                    }
                }
                throw e;
            }
        }

        /// <summary>
        /// Reads the whole result set into a new DataTable; on a retry the table from the failed
        /// attempt is dropped and a new one is built.
        /// </summary>
        public DataTable Query(string sql, object commandParam = null, int? commandTimeout = null)
        {
            try
            {

                Reconnection(GetStatus());

                DataTable dataTable = new DataTable();

                using (SqlCommand cmd = new SqlCommand(sql, _sqlConnection))
                {
                    cmd.Transaction = _dbTransaction;

                    AddParameters(cmd, commandParam);

                    if (commandTimeout.HasValue)
                        cmd.CommandTimeout = commandTimeout.Value;

                    using (var reader = cmd.ExecuteReader())
                    {
                        // Load reads the reader to the end before it is disposed, so the table
                        // holds every row once the method returns.
                        dataTable.Load(reader);
                    }

                    cmd.Parameters.Clear();
                }

                return dataTable;
            }
            catch (SqlException e)
            {
                if ((e.Number == -2 || (e.Number == 1205 && !EmTransacao())) && _tentativas < 3)
                {
                    Thread.Sleep(6000);
                    commandTimeout += 6000;
                    _tentativas++;
                    try
                    {
                        return Query(sql, commandParam, commandTimeout);
                    }
                    finally
                    {
                        _tentativas--;
                    }
                }
                throw e;
            }
        }

        /// <summary>
        /// Only one transaction may be open per instance; a second call throws until Commit or
        /// Rollback clears the field.
        /// </summary>
        public void StartTransaction()
        {
            if (EmTransacao())
                throw new Exception("Já existe uma transação ativa.");
            _dbTransaction = _sqlConnection.BeginTransaction();
        }

        /// <summary>
        /// Commits, disposes and clears the transaction so StartTransaction can be called again;
        /// with none active it does nothing.
        /// </summary>
        public void Commit()
        {
            if (EmTransacao())
            {
                _dbTransaction.Commit();
                _dbTransaction.Dispose();
                _dbTransaction = null;
            }
        }

        /// <summary>
        /// Clears the field the same way as Commit; with none active it does nothing, so it can be
        /// called on any error path.
        /// </summary>
        public void Rollback()
        {
            if (EmTransacao())
            {
                _dbTransaction.Rollback();
                _dbTransaction.Dispose();
                _dbTransaction = null;
            }
        }

        /// <summary>
        /// Turns an object's public instance fields, or its public properties if it has no fields,
        /// into parameters named "@" plus the member name. Anonymous objects have only properties,
        /// so they take the second branch. A member whose type GetDbType cannot map is skipped, and
        /// the SQL then finds no parameter of that name.
        /// </summary>
        private void AddParameters(SqlCommand cmd, object objeto)
        {
            try
            {
                if (objeto != null)
                {
                    FieldInfo[] fields = objeto.GetType().GetFields();
                    if (fields.Length > 0)
                    {
                        foreach (FieldInfo fi in fields)
                        {
                            SqlParameter p = cmd.CreateParameter();
                            try
                            {
                                p.SqlDbType = this.GetDbType(fi.FieldType);
                            }
                            catch
                            {
                                continue;
                            }
                            p.ParameterName = "@" + fi.Name;
                            p.Value = fi.GetValue(objeto);
                            cmd.Parameters.Add(p);
                        }
                    }
                    else
                    {
                        PropertyInfo[] propertyInfo = objeto.GetType().GetProperties();
                        if (propertyInfo.Length > 0)
                        {
                            foreach (PropertyInfo pi in propertyInfo)
                            {
                                SqlParameter p = cmd.CreateParameter();
                                try
                                {
                                    p.SqlDbType = this.GetDbType(pi.PropertyType);
                                }
                                catch
                                {
                                    continue;
                                }
                                p.ParameterName = "@" + pi.Name;
                                p.Value = pi.GetValue(objeto);
                                cmd.Parameters.Add(p);
                            }
                        }
                    }

                    // Null, an empty string, an Int value of 0 and the default DateTime are all
                    // sent as DBNull. For example, an Int64 0 maps to BigInt and stays 0, while an
                    // Int32 0 becomes NULL.
                    foreach (SqlParameter p in cmd.Parameters)
                    {
                        if (p.Value == null)
                        {
                            p.Value = DBNull.Value;
                        }
                        else if (p.Value.ToString() == string.Empty)
                        {
                            p.Value = DBNull.Value;
                        }
                        else if (p.SqlDbType == SqlDbType.Int)
                        {
                            if (Convert.ToInt32(p.Value) == 0)
                                p.Value = DBNull.Value;
                        }
                        else if (p.SqlDbType == SqlDbType.DateTime)
                        {
                            if (Convert.ToDateTime(p.Value) == new DateTime())
                                p.Value = DBNull.Value;
                        }
                    }
                }
            }
            catch (System.Exception ext)
            {
                // Any failure is rethrown as a plain Exception with "\naddParametros" appended, so
                // the SqlException handlers in the calling methods do not retry it.
                throw new Exception(ext.Message + "\naddParametros");
            }
        }

        /// <summary>
        /// Parses the type's short name as a DbType member name, then lets SqlParameter translate
        /// that DbType to SqlDbType: Int32 gives Int, Int64 gives BigInt and String gives NVarChar.
        /// </summary>
        private SqlDbType GetDbType(System.Type theType)
        {
            SqlParameter p1;
            System.ComponentModel.TypeConverter tc;

            p1 = new SqlParameter();
            // The converter is looked up from a DbType value, so it is the enum converter for
            // DbType.
            tc = TypeDescriptor.GetConverter(p1.DbType);
            if (tc.CanConvertFrom(theType))
            {
                p1.DbType = (DbType)tc.ConvertFrom(theType.Name);
            }
            else
            {
                try
                {
                    // Parses theType.Name the same way as the first branch; a failure, such as the
                    // name Nullable`1 of a nullable type, is rethrown with its source appended.
                    p1.DbType = (DbType)tc.ConvertFrom(theType.Name);
                }
                catch (Exception ext)
                {
                    throw new Exception(ext.Message + "-" + ext.Source);
                }
            }
            return p1.SqlDbType;
        }
        /// <summary>
        /// Opens the connection only when the status passed in is false; an open connection is left
        /// as it is.
        /// </summary>
        private void Reconnection(bool status)
        {
            if (!status)
                _sqlConnection.Open();
        }
    }
}
