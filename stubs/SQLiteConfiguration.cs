// Stand-in glue: adapts Entity Framework 6 to the SQLite file that the SQL Server stand-in plays
// AdventureWorks2012 on. The stand-in builds that file first, and the resolver names the factory of
// a SQLiteConnection, which that build of System.Data.SQLite does not report itself.
using System.Configuration;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;

namespace MerlinversusEF
{
    public class SQLiteConfiguration : DbConfiguration
    {
        public SQLiteConfiguration()
        {
            var settings = ConfigurationManager.ConnectionStrings["merlinConnectionString"];
            using (var connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection())
            {
                connection.ConnectionString = settings.ConnectionString;
                connection.Open();
            }
            SetProviderFactoryResolver(new FactoryResolver());
        }

        private class FactoryResolver : IDbProviderFactoryResolver
        {
            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                return connection is SQLiteConnection ? SQLiteFactory.Instance : DbProviderFactories.GetFactory(connection);
            }
        }
    }
}
