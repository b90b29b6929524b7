namespace Sample.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class MyDbEntities : DbContext
    {
        public MyDbEntities()
            : base("name=MyDbEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Comment> Comments { get; set; }
        public DbSet<Fruit> Fruits { get; set; }
        public DbSet<Item> Items { get; set; }
        public DbSet<RateList> RateLists { get; set; }
        public DbSet<User> Users { get; set; }
    }
}
