/*
 * Rate-list entity: a Date stored as a string and three nullable level values, linked to an
 * optional Item.
 */
namespace Sample.Models
{
    using System;
    
    public class RateList
    {
        public int Id { get; set; }
        public Nullable<int> ItemId { get; set; }
        public string Date { get; set; }
        public Nullable<int> Level1 { get; set; }
        public Nullable<int> Level2 { get; set; }
        public Nullable<int> Level3 { get; set; }
    
        public virtual Item Item { get; set; }
    }
}
