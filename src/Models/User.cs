/*
 * User entity bound from the sign-up, login and comment forms. The attributes set the labels and
 * the validation rules. Name and Type are required, and Entity Framework checks this when it
 * saves.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace Sample.Models
{
    public class User
    {
        public int Id { get; set; }
        [Display(Name="User Name")]
        [Required(ErrorMessage="Enter your Name")]
        public string Name { get; set; }
        [DataType(DataType.EmailAddress)]
        public string Email{ get; set; }
        public int Age { get; set; }
        [Required]
        public string Type { get; set; }
        public string Gender { get; set; }
        public string City { get; set; }
        public string Province { get; set; }
        public string Comment{ get; set; }
        /// <summary>
        /// Password is an int, so the login lookup compares it as a number.
        /// </summary>
        public int Password { get; set; }
        public string Image { get; set; }
    }
}
