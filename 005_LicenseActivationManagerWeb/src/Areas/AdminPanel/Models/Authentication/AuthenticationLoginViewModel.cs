/*
 * Holds the login form. Username and Password go to the authenticate command, and RememberMe goes
 * to cookie creation.
 */
using System.ComponentModel.DataAnnotations;

namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Authentication
{
    public class AuthenticationLoginViewModel
    {
        public string? Username { get; set; }

        public string? Password { get; set; }

        public bool RememberMe { get; set; }
    }
}
