namespace LicenseActivationManager.Application.Common;

public interface IUniqueIdentifierGenerator
{

    /// <summary>
    /// Used to calculate next unique identifier
    /// </summary>
    /// <returns>unique Guid</returns>
    Guid Get();

}
