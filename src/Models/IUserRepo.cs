/*
 * User operations for HomeController; comments are passed in and listed as User objects.
 */
using System.Collections.Generic;
using System.Web;

namespace Sample.Models
{
    public interface IUserRepo
    {
        void AddEmp(User u);
        User LoginUser(User u);
        void AddComment(User u);
        List<User> GetAllComments();
    }
}
