/*
 * Entity Framework context opened through the connection string named
 * db_generale_sviluppoEntities, exposing the tab_idpspid table.
 */
namespace SpidVerificaCertificatoIDP
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class db_generale_sviluppoEntities : DbContext
    {
        public db_generale_sviluppoEntities()
            : base("name=db_generale_sviluppoEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here makes the model come from the mapping named in the connection string
            // instead of being built from code.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<tab_idpspid> tab_idpspid { get; set; }
    }
}
