/*
 * Implements IUserRepo over one MyDbEntities2 context that lives as long as the repository.
 * Sign-ups and comments both add User rows.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace Sample.Models
{
    public class UserRepo: IUserRepo
    {
        MyDbEntities2 db = new MyDbEntities2();
        public void AddEmp(User u)
        {
            db.Users.Add(u);
            db.SaveChanges();
        }
        public User LoginUser(User u)
        {
            User user = new User();
            // First throws when no user has this email and password; HomeController.LoginUser
            // catches that.
            user = db.Users.First(x => x.Email == u.Email && x.Password== u.Password );
            return user;
        }
     public void AddComment(User c)
        {
            // Type is set before saving because User.Type is required.
            c.Type="User";
            db.Users.Add(c);
            db.SaveChanges();
        }
     public List<User> GetAllComments()
        {
            return  db.Users.ToList();
        }
    }
}
