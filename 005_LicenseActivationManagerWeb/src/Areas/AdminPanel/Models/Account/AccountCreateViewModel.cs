/*
 * Holds the form for creating an account. The GET action returns it empty, and the POST action
 * binds it from the form and passes all four strings to the create command.
 */
using LicenseActivationManager.Application.AdminPanel.Accounts.Commands.CreateAccount;
using System.ComponentModel.DataAnnotations;

namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Account
{
    public class AccountCreateViewModel
    {
        public string? DisplayName { get; set; }

        public string? Username { get; set; }

        public string? Password { get; set; }

        public string? RepeatPassword { get; set; }
    }
}
