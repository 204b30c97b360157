/*
 * Checks both connection providers built from configuration. MySQL opens through a unit of work
 * and commits a transaction begun directly on the connection. MSSQL reports its configured
 * settings but cannot open without a server.
 */
using CYRAREL.SELNOVIA.Core.Repository.Providers;
using CYRAREL.SELNOVIA.Core.Repository.Repositories;
using CYRAREL.SELNOVIA.Infrastructure.Models.Database;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Configuration;
using System.Data;

namespace CYRAREL.SELNOVIA.Core.Repository.Tests
{
    public class ProviderTests : DatabaseTest
    {
        [Fact]
        public void MySqlOpensFromItsConnectionStringAndCommitsAnIsolatedTransaction()
        {
            var connection = new MySQL(_configuration);
            Assert.Equal("selnovia", connection.Database);
            using (var unitOfWork = new UnitOfWork(connection))
            {
                Assert.Equal(ConnectionState.Open, connection.State);
                var transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
                var id = unitOfWork.MenuRepository.Add(new Menus { Name = _name }, transaction);
                transaction.Commit();
                // The read goes through the fixture's unit of work on a different connection, so
                // the row must already be committed to be seen.
                Assert.Equal(_name, _unitOfWork.MenuRepository.Get(id).Name);
            }
        }

        [Fact]
        public void MsSqlTakesItsConnectionStringAndFailsToOpenWithNoServer()
        {
            // Port 1 and a two-second timeout make Open fail quickly.
            var connectionString = "Server=localhost,1;Database=selnovia;Connect Timeout=2;Encrypt=false";
            var configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string> { { "ConnectionStrings:SELNOVIA", connectionString } })
                .Build();
            IDbConnection connection = new MSSQL(configuration);
            // The assignment is expected to have no effect; the configured string stays.
            connection.ConnectionString = "Server=elsewhere";
            Assert.Equal(connectionString, connection.ConnectionString);
            Assert.Equal("selnovia", connection.Database);
            Assert.Equal(ConnectionState.Closed, connection.State);
            Assert.Throws<SqlException>(() => connection.Open());
        }
    }
}
