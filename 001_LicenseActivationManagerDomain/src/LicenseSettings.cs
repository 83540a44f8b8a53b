/*
 * Holds an optional client license token; GetDefault starts with no token, and Update replaces it,
 * so passing null clears it.
 */
namespace LicenseActivationManager.Domain
{
    public class LicenseSettings
    {
        public string? ClientLicenseToken { get; private set; }

		internal LicenseSettings() { }

		public void Update(string? clientLicenseToken)
		{
			ClientLicenseToken = clientLicenseToken;
		}

		internal static LicenseSettings GetDefault()
		{
			return new LicenseSettings
			{
				ClientLicenseToken = null
			};
		}
	}
}
