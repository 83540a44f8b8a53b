/*
 * Translates a key. The culture argument is optional and defaults to null.
 */
namespace LicenseActivationManager.Application.Common;

public interface ITranslationService
{
    
    string Translate(string key, string? culture = null);
    
}
