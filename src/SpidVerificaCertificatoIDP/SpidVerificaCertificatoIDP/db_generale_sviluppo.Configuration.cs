/*
 * Registers SQLite with Entity Framework 6 under the invariant name "System.Data.SQLite",
 * supplying both its ADO.NET connection factory and its EF provider services.
 */
namespace SpidVerificaCertificatoIDP
{
    using System.Data.Entity;
    using System.Data.Entity.Core.Common;
    using System.Data.SQLite;
    using System.Data.SQLite.EF6;
    
    public class db_generale_sviluppoConfiguration : DbConfiguration
    {
        public db_generale_sviluppoConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            // Both registrations must use the same invariant name so that EF pairs these services
            // with the factory above.
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
        }
    }
}
