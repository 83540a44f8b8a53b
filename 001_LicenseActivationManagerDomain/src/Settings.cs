namespace LicenseActivationManager.Domain;

/// <summary>
/// The application's one settings row: the lockout and password rules, the public pages and the
/// application's own licence token.
/// </summary>
public class Settings
{
    private static readonly Guid DefaultId = new("7a1f3c52-0e4b-4d8a-9c61-2b5d8e7f4a10");

    public Guid Id { get; private set; }
    public int MaxWrongPasswordCount { get; private set; }
    public int MinPasswordLength { get; private set; }
    public int MaxPasswordLength { get; private set; }
    public PageSettings AboutUsPage { get; private set; } = null!;
    public PageSettings ContactUsPage { get; private set; } = null!;
    public LicenseSettings LicenseSettings { get; private set; } = null!;

    internal Settings() { }

    public void UpdateMaxWrongPasswordCount(int maxWrongPasswordCount)
    {
        ArgumentOutOfRangeException.ThrowIfLessThan(maxWrongPasswordCount, 1);

        MaxWrongPasswordCount = maxWrongPasswordCount;
    }

    public void UpdatePasswordLength(int minPasswordLength, int maxPasswordLength)
    {
        ArgumentOutOfRangeException.ThrowIfLessThan(minPasswordLength, 1);

        if (maxPasswordLength < minPasswordLength)
        {
            throw new InvalidOperationException($"Maximum password length {maxPasswordLength} is less than minimum password length {minPasswordLength}.");
        }

        MinPasswordLength = minPasswordLength;
        MaxPasswordLength = maxPasswordLength;
    }

    /// <summary>
    /// Five wrong passwords lock an account, passwords are 8 to 64 characters long and the public
    /// about and contact pages start hidden.
    /// </summary>
    public static Settings GetDefault()
    {
        return new Settings
        {
            Id = DefaultId,
            MaxWrongPasswordCount = 5,
            MinPasswordLength = 8,
            MaxPasswordLength = 64,
            AboutUsPage = new PageSettings(false, string.Empty),
            ContactUsPage = new PageSettings(false, string.Empty),
            LicenseSettings = LicenseSettings.GetDefault()
        };
    }
}
