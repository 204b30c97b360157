/*
 * Adapts MySQL access to IDbConnection by passing each member except ConnectionString straight
 * through to one MySqlConnection, created in the constructor from the configured "SELNOVIA"
 * string. Nothing here opens it, so callers must call Open before starting a transaction. Dispose
 * releases the wrapped connection that this object created and owns.
 */
using Microsoft.Extensions.Configuration;
using MySql.Data.MySqlClient;
using System.Data;

namespace CYRAREL.SELNOVIA.Core.Repository.Providers
{
    /// <summary>
    /// Wraps a MySqlConnection built from the "SELNOVIA" connection string so it can be injected as
    /// a plain IDbConnection.
    /// </summary>
    public class MySQL : IDbConnection
    {
        /// <summary>
        /// Retained only for the ConnectionString getter, which fetches the key from configuration
        /// every time it is read.
        /// </summary>
        private readonly IConfiguration _configuration;
        private readonly MySqlConnection _connection;
        public MySQL(IConfiguration configuration)
        {
            _configuration = configuration;
            // The connection string is taken once, at construction, and is not read from
            // configuration again for this connection.
            _connection = new MySqlConnection(_configuration.GetConnectionString("SELNOVIA"));
        }

        public int ConnectionTimeout => _connection.ConnectionTimeout;

        public string Database => _connection.Database;

        public ConnectionState State => _connection.State;

        string IDbConnection.ConnectionString
        {
            get
            {
                return _configuration.GetConnectionString("SELNOVIA");
            }
            set
            {
                _configuration.GetConnectionString("SELNOVIA");
            }
        }

        /// <summary>
        /// Needs an open connection. The returned transaction covers only those commands that are
        /// given it.
        /// </summary>
        public IDbTransaction BeginTransaction()
        {
            return _connection.BeginTransaction();
        }
        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
            return _connection.BeginTransaction(il);
        }
        public void ChangeDatabase(string databaseName)
        {
            _connection.ChangeDatabase(databaseName);
        }
        public void Close()
        {
            _connection.Close();
        }
        public IDbCommand CreateCommand()
        {
            return _connection.CreateCommand();
        }
        public void Dispose()
        {
            _connection.Dispose();
        }
        public void Open()
        {
            _connection.Open();
        }
    }
}
