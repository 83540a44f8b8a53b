/*
 * Hashes passwords with PBKDF2 over SHA-256 and a random per-password salt, storing salt and hash
 * together as one Base64 string; Verify re-derives the hash from the stored salt and compares it
 * byte by byte.
 */
using System.Security.Cryptography;

namespace LicenseActivationManager.Application.Common.PasswordHash;

internal class PBKDF2PasswordHasher : IPasswordHasher
{
    /// <summary>
    /// Changing any of these constants makes every previously stored hash fail verification.
    /// </summary>
    private const int Iterations = 165485;
    private const int SaltSize = 32;
    private const int HashSize = 48;

    public string Hash(string password)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(password, nameof(password));
        var salt = RandomNumberGenerator.GetBytes(SaltSize);
        var hash = Rfc2898DeriveBytes.Pbkdf2(password, salt, Iterations, HashAlgorithmName.SHA256, HashSize);
        // Layout is 32 salt bytes followed by 48 hash bytes, 80 bytes in all, which Verify splits
        // using the same constants.
        return Convert.ToBase64String([.. salt, .. hash]);
    }

    public bool Verify(string password, string hashedPassword)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(password, nameof(password));
        ArgumentException.ThrowIfNullOrWhiteSpace(hashedPassword, nameof(hashedPassword));
        try
        {
            var storedHash = Convert.FromBase64String(hashedPassword);
            var salt = storedHash.Take(SaltSize).ToArray();
            var hash = Rfc2898DeriveBytes.Pbkdf2(password, salt, Iterations, HashAlgorithmName.SHA256, HashSize);

            for (int i = 0; i < HashSize; i++)
            {
                if (storedHash[i + SaltSize] != hash[i])
                    return false;
            }
            return true;
        }
        catch
        {
            // Malformed Base64 or a stored value shorter than 80 bytes throws inside the try and
            // is reported as a mismatch.
            return false;
        }
    }
}
