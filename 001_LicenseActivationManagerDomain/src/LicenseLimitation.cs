/*
 * A numeric value granted for one limitation code; License.AddLimitation checks the code and range
 * first.
 */
namespace LicenseActivationManager.Domain
{
    public class LicenseLimitation
    {
        public Guid LicenseId { get; private set; }
        public string Code { get; private set; } = null!;
		public int Value { get; private set; }

		internal LicenseLimitation() { }

		internal LicenseLimitation(string code, int value)
		{
			Code = code;
			Value = value;
		}
	}
}
