/*
 * Shows the fruit list and rate list from IAdminRepo, plus a search that opens the Go view for the
 * first fruit whose name matches exactly.
 */
using Sample.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Sample.Controllers
{
    public class FruitsController : Controller
    {
        private IAdminRepo repo;
        public FruitsController(IAdminRepo obj)
        {
            repo = obj;
        }
        public ActionResult Index()
        {
            return View(repo.GetAllFruits());
        }
        public ActionResult RateList()
        {
            return View(repo.GetAllFruits());
        }
        public ActionResult Search(Fruit f)
        {

            MyDbEntities2 dc = new MyDbEntities2();
            Fruit itm = new Fruit();
            try
            {
                // When no fruit has that name, First throws and the catch shows the full list,
                // just as when f is null.
                if (f != null)
                {
                    itm = dc.Fruits.First(x => x.Name == f.Name);
                    return View("Go", itm);
                }


            }
            catch (Exception)
            {
                return View("Index", repo.GetAllFruits());
            }

            return View("Index", repo.GetAllFruits());
        }


    }
}
