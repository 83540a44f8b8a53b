/*
 * Hashes passwords and checks a plain password against a stored hash.
 */
namespace LicenseActivationManager.Application.Common.PasswordHash;

public interface IPasswordHasher
{

    string Hash(string password);
    public bool Verify(string password, string hashedPassword);

}
