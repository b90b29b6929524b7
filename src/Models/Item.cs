/*
 * Data holder carrying only a readable and settable integer Id.
 */
namespace Sample.Models
{
    using System;

    public class Item
    {
        public int Id { get; set; }
    }
}
