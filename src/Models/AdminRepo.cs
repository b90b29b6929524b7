/*
 * Implements IAdminRepo on one MyDbEntities2 context for each repository instance. Fruits and
 * vegetables share the Fruits set. The add methods differ only in the condition they check before
 * saving.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Sample.Models
{
    public class AdminRepo: IAdminRepo
    {
        private MyDbEntities2 db = new MyDbEntities2();
        /// <summary>
        /// Reused as scratch storage by DeleteVegetable and Search.
        /// </summary>
        private Fruit itm = new Fruit();
        public void AddFruit(Fruit i)
        {
            db.Fruits.Add(i);
            
            try
            {
                // The entity is added even when Description is null. It then stays in the context
                // and is written by any later SaveChanges on this instance.
                if (i.Description != null)
                {
                    db.SaveChanges();
                }
            }
            catch (HttpUnhandledException)
            {

            }
        }
        public void AddVegetable(Fruit f)
        {
            db.Fruits.Add(f);
         
            try
            {
                // Saves only when both Image and Date are set; otherwise, as in AddFruit, the
                // added entity stays pending in the context.
                if (f.Image != null && f.Date != null)
                {
                    db.SaveChanges();
                }
            }
            catch (HttpUnhandledException)
            {

            }
        }
        public List<Fruit> GetAllFruits()
        {
            return db.Fruits.ToList();
        }
        public void DeleteFruit(int id)
        {
            Fruit f = null;
            try
            {
             // FirstOrDefault returns null when no row has this id.
             f = db.Fruits.FirstOrDefault(x => x.Id == id);  
            }
            catch { }
            
              db.Fruits.Remove(f);
              db.SaveChanges();
           
        }
        public void DeleteVegetable(int id)
        {
            itm = db.Fruits.First(x => x.Id == id);
            db.Fruits.Remove(itm);
            db.SaveChanges();
        }
        public void UpdateItem (Fruit f)
        {

            db.Entry(f).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();
        }
        public Fruit Search (Fruit f)
        {
            itm = db.Fruits.First(x => x.Name == f.Name);
            if (itm != null)
            {
                return itm;
            }
            else
            {
                return f;
            }
        }
    }
}
