/*
 * Plain data holder: an integer id plus name, description, image and date strings.
 */
namespace Sample.Models
{
    using System;

    public class Fruit
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }
        public string Date { get; set; }
    }
}
