// Stand-in for SQL Server: the provider factory that App.config registers under the invariant name
// SqlServerStandIn. It plays SQL Server on a SQLite database file, for the examples to run where
// no SQL Server can be had.
using System.Data.Common;

namespace SqlServerStandIn
{
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection()
        {
            return new SqlServerConnection();
        }
    }
}
