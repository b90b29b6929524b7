/*
 * Comment entity that links an optional user and an optional item through nullable keys, with the
 * text in Comment1.
 */
namespace Sample.Models
{
    using System;
    
    public class Comment
    {
        public int Id { get; set; }
        public Nullable<int> UserId { get; set; }
        public string Comment1 { get; set; }
        public Nullable<int> ItemId { get; set; }
    
        public virtual Item Item { get; set; }
        public virtual User User { get; set; }
    }
}
