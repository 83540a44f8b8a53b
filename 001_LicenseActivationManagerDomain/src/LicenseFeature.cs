/*
 * A feature code granted to a license, created through License.AddFeature after the code is
 * validated.
 */
namespace LicenseActivationManager.Domain
{
    public class LicenseFeature
    {
        public Guid LicenseId { get; private set; }
        public string Code { get; private set; } = null!;

        internal LicenseFeature() { }

        internal LicenseFeature(string code)
        {
            Code = code;
        }
    }
}
