/*
 * Holds the editable account fields, which the GET action loads and the POST action forwards to
 * the update command.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Account
{
    public class AccountUpdateViewModel
    {
        public Guid Id { get; set; }

        public string? DisplayName { get; set; }

        public string? Username { get; set; }

        public bool Active { get; set; }
    }
}
