/*
 * Serves the admin pages for adding, listing, updating and deleting produce records through the
 * injected IAdminRepo. The GET actions only return views. AddFruits, AddVegetables, DeleteFruits
 * and DeleteVegetables do the work and then redirect to a listing page. The fruit and vegetable
 * pages both list every row from GetAllFruits.
 */
using Sample.Models;
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Sample.Controllers
{
    public class AdminController : Controller
    {
        // GET: /Admin/
        IAdminRepo repo;
        /// <summary>
        /// Ninject supplies this, with IAdminRepo bound to AdminRepo.
        /// </summary>
        public AdminController(IAdminRepo obj)
        {
            repo = obj;
        }
        public ActionResult Add()
        {
            return View();
        }
        public ActionResult Delete()
        {
            return View();
        }
        public ActionResult DeleteFruit()
        {
            return View("DeleteFruit",repo.GetAllFruits());
        }
        public ActionResult DeleteFruits(int id)
        {
            repo.DeleteFruit(id);
            return RedirectToAction("DeleteFruit");
        }
        public ActionResult DeleteVegetable()
        {
            return View("DeleteVegetable", repo.GetAllFruits());
        }
        public ActionResult DeleteVegetables(int id)
        {
            repo.DeleteVegetable(id);
            return RedirectToAction("DeleteVegetable");
        }
        public ActionResult Update()
        {
            return View();
        }
        public ActionResult AddVegetable()
        {
            return View();
        }
        [HttpPost]
        public ActionResult AddVegetables(Fruit i)
        {
            // Each uploaded file overwrites i.Image, so when several files are posted the record
            // keeps the last file's name.
            for (int count = 0; count < Request.Files.Count; count++)
            {
                var file = Request.Files[count];
                // Path.GetFileName drops any client directory: C:\pics\apple.jpg is saved as
                // ~/Images/apple.jpg, and only apple.jpg is stored.
                file.SaveAs(Server.MapPath("~/Images/" + Path.GetFileName(file.FileName)));
                i.Image = Path.GetFileName(file.FileName);
            }


            repo.AddVegetable(i);
           
            return Redirect("/Vegetable/Index");
        }
        public ActionResult AddFruit()
        {
            return View();
        }
        [HttpPost]
        public ActionResult AddFruits(Fruit i)
        {
            for (int count = 0; count < Request.Files.Count; count++)
            {
                var file = Request.Files[count];
                file.SaveAs(Server.MapPath("~/Images/" + Path.GetFileName(file.FileName)));
                i.Image = Path.GetFileName(file.FileName);
            }
            repo.AddFruit(i);
         
            return Redirect("/Fruits/Index");
        }
        public ActionResult UpdateFruitRateList()
        {
            return View(repo.GetAllFruits());
        }
        public ActionResult UpdateVegetableRateList()
        {
            return View(repo.GetAllFruits());
        }
        public ActionResult UpdateItem(int id)
        {
            MyDbEntities2 dc = new MyDbEntities2();
            // First throws when no row has this id, so an unknown id produces an error instead of
            // a view.
            Fruit f = dc.Fruits.First(m => m.Id == id);     
            return View(f);
        }
        public ActionResult Edit(Fruit f)
        {
            // Marks the posted Fruit as modified and saves it, then renders the rate list directly
            // without redirecting.
            repo.UpdateItem(f);
            return View("UpdateFruitRateList", repo.GetAllFruits());
        }
    }
}
