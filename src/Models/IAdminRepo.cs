/*
 * Contract injected into the admin, fruit and vegetable controllers; vegetables are read and
 * written as Fruit entities too.
 */
using System.Collections.Generic;
using System.Web;

namespace Sample.Models
{
    public interface IAdminRepo
    {
        void AddFruit(Fruit i);
        void AddVegetable(Fruit i);
        List<Fruit> GetAllFruits();
        void DeleteFruit(int id);
        void DeleteVegetable(int id);
        void UpdateItem(Fruit f);
        Fruit Search (Fruit f);
    }
}
