/*
 * Holds a user account whose display name, username and password hash change only through methods
 * that reject null, empty or whitespace text, plus a wrong-password counter and an active flag
 * that callers set directly.
 */
namespace LicenseActivationManager.Domain;

public class Account
{
    public Guid Id { get; private set; }
    public string DisplayName { get; private set; }
    public string Username { get; private set; }
    public string HashedPassword { get; private set; }
    public int WrongPasswordCount { get; private set; }
    public bool Active { get; private set; }
    
    /// <summary>
    /// Leaves every property at its default, so the strings are null and Active is false; being
    /// internal, outside code must use the checking constructor.
    /// </summary>
    internal Account() { }
    
    public Account(Guid id, string name, string username, string hashedPassword)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(name, nameof(name));
        ArgumentException.ThrowIfNullOrWhiteSpace(username, nameof(username));
        ArgumentException.ThrowIfNullOrWhiteSpace(hashedPassword, nameof(hashedPassword));

        Id = id;
        DisplayName = name;
        Username = username;
        HashedPassword = hashedPassword;
        WrongPasswordCount = 0;
        Active = true;
    }
    
    public void UpdateDisplayName(string displayName)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(displayName);
        
        DisplayName = displayName;
    }
    
    public void UpdateUsername(string username)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(username);

        Username = username;
    }

    public void UpdatePassword(string hashedPassword)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(hashedPassword);

        HashedPassword = hashedPassword;
    }

    /// <summary>
    /// Nothing here caps the count or deactivates the account: three calls give 3, and only
    /// ResetWrongPasswordCount returns it to 0.
    /// </summary>
    public void IncrementWrongPasswordCount() => WrongPasswordCount++;
    public void ResetWrongPasswordCount() => WrongPasswordCount = 0;
    public void Deactivate() => Active = false;
    public void Activate() => Active = true;
}
