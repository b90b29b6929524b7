/*
 * Handles the public pages and sign-up, login and comments, backed by the injected IUserRepo.
 * LoginUser stores a name and an Id in Session with a 20-minute timeout. Admins are then
 * redirected to /Admin/Add, and other users see Index. CheckUser later reads the UserName value
 * set there. Comments are saved as User rows, so the comments page lists users.
 */
using Sample.Models;
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Sample.Controllers
{
    public class HomeController : Controller
    {
        private IUserRepo repo;
        public HomeController(IUserRepo obj)
        {
            repo = obj;
        }

        public ActionResult Index()
        {
            
            return View();
        }
        public ActionResult Login()
        {
            return View();
        }
        public ActionResult LoginUser(User u)
        {
          
            try
            {
                // The repository's First throws when nothing matches, and the catch below then
                // shows ErrorLogin. The null check handles a repository that returns null.
                User user = repo.LoginUser(u);
               
                
                    if (user != null)
                    {
                       
                   if (user.Type == "Admin")
                        {
                       // For admins, UserName holds the type "Admin" rather than the user's name,
                       // and CheckUser looks that value up as a name.
                       Session["UserName"] = user.Type;
                        Session["Id"] = user.Id;
                        // Session.Timeout is in minutes, so the session ends after 20 idle
                        // minutes.
                        Session.Timeout = 20;
                        return Redirect("/Admin/Add");
                    }
                        else
                        {
                            Session["UserName"] = user.Name;
                            Session["Id"] = user.Id;
                            Session.Timeout = 20;
                   
                            return View("Index");
                        }


                }
                    else
                    {
                        return View("ErrorLogin");
                    }
                
            }
            catch
            {
                return View("ErrorLogin");
            }
            
            
        }
        public ActionResult About()
        {
            return View();
        }
        public ActionResult Contacts()
        {
            return View();
        }
        public ActionResult SignUp()
        {
            return View();
        }
        [HttpPost]
        public ActionResult AddUser(User u)
        {
            for (int count = 0; count < Request.Files.Count; count++)
            {
                var file = Request.Files[count];
                file.SaveAs(Server.MapPath("~/Images/" + Path.GetFileName(file.FileName)));
                // As in AdminController, the user keeps only the last uploaded file's name.
                u.Image = Path.GetFileName(file.FileName);
            }
            
            repo.AddEmp(u);

            return View("Login");
        }
       
        public ActionResult Comments()
        {
            return View(repo.GetAllComments());
        }
        public ActionResult AddComment(User u)
        {
            repo.AddComment(u);
            return View("Comments", repo.GetAllComments());
        }

        public JsonResult CheckUser()
        {
            MyDbEntities2 dc = new MyDbEntities2();
            // Session["UserName"] is null when no one has logged in during this session, so
            // ToString throws here, before the try starts.
            string name = Session["UserName"].ToString();
            try
            {
               // Only whether a match exists matters: the result is true when a user has that name
               // and false when First throws.
               var user = dc.Users.First(x => x.Name == name);
                return Json(true, JsonRequestBehavior.AllowGet);
            }
            catch
            {
                return Json(false, JsonRequestBehavior.AllowGet);
            }
        }
    }
    
}
