namespace Sample.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class MyDbEntities2 : DbContext
    {
        public MyDbEntities2()
            : base("name=MyDbEntities2")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Fruit> Fruits { get; set; }
        public DbSet<Item> Items { get; set; }
        public DbSet<RateList> RateLists { get; set; }
        public DbSet<User> Users { get; set; }
    }
}
