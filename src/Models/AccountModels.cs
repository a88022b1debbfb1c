/*
 * Defines the user-account data: an Entity Framework context over the UserProfile table, and the
 * view models that the login, registration, external-login and password-change forms bind to. Data
 * annotations on the view models drive MVC validation and label text. Rules such as required
 * fields, length limits and matching confirmations are therefore checked during model binding.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Web;

namespace InvoiceManagerWeb.Models
{
    public class UsersContext : DbContext
    {
        /// <summary>
        /// Uses the connection string named DefaultConnection, so profiles live in that database
        /// rather than in one named by convention.
        /// </summary>
        public UsersContext()
            : base("DefaultConnection")
        {
        }

        public DbSet<UserProfile> UserProfiles { get; set; }
    }

    [Table("UserProfile")]
    public class UserProfile
    {
        /// <summary>
        /// The database assigns UserId as an identity value on insert.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int UserId { get; set; }
        public string UserName { get; set; }
    }

    public class RegisterExternalLoginModel
    {
        [Required]
        [Display(Name = "Uživatelské jméno")]
        public string UserName { get; set; }

        public string ExternalLoginData { get; set; }
    }

    public class LocalPasswordModel
    {
        [DataType(DataType.Password)]
        [Display(Name = "Staré heslo")]
        [Required]
        public string OldPassword { get; set; }

        [DataType(DataType.Password)]
        [Display(Name = "Nové heslo")]
        [Required]
        [StringLength(100, ErrorMessage = "{0} musí být {2} znaků dluohé.", MinimumLength = 6)]
        public string NewPassword { get; set; }

        /// <summary>
        /// Compares against NewPassword by property name, so renaming that property also requires
        /// updating this string.
        /// </summary>
        [Compare("NewPassword", ErrorMessage = "Hesla se neshodují!")]
        [Display(Name = "Potvrzení nového hesla")]
        [DataType(DataType.Password)]
        public string ConfirmPassword { get; set; }
    }

    public class LoginModel
    {
        [Required]
        [Display(Name = "Uživatelské jméno")]
        public string UserName { get; set; }

        [Required]
        [DataType(DataType.Password)]
        [Display(Name = "Heslo")]
        public string Password { get; set; }

        [Display(Name = "Neodhlašovat?")]
        public bool RememberMe { get; set; }
    }

    public class RegisterModel
    {
        [Required]
        [Display(Name = "Uživatelské jméno")]
        public string UserName { get; set; }

        [Required]
        [DataType(DataType.Password)]
        [Display(Name = "Heslo")]
        [StringLength(100, ErrorMessage = "{0} musí být {2} znaků dluohé.", MinimumLength = 6)]
        public string Password { get; set; }

        [DataType(DataType.Password)]
        [Display(Name = "Potvrzení hesla")]
        [Compare("Password", ErrorMessage = "Hesla se neshodují!")]
        public string ConfirmPassword { get; set; }
    }

    public class ExternalLogin
    {
        public string Provider { get; set; }
        public string ProviderDisplayName { get; set; }
        public string ProviderUserId { get; set; }
    }
}
