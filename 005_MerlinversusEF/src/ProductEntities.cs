/*
 * An Entity Framework 6 context reads Product rows through a database-first model found via the
 * ProductEntities connection string.
 */
namespace MerlinversusEF
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public class ProductEntities : DbContext
    {
        public ProductEntities()
            : base("name=ProductEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // EF fails here if it ever tries to build the model by Code First.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<Product> Products { get; set; }
    }
}
