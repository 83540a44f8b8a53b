namespace LicenseActivationManager.Library.Extensions;

public static class StringExtensions
{
    private const char PathSeparator = '.';

    /// <summary>
    /// Upper-cases the first character of each dotted part: "product.name" becomes "Product.Name".
    /// </summary>
    public static string UpperCaseFirstCharacters(this string value) =>
        string.Join(PathSeparator, value.Split(PathSeparator).Select(x => x.Length == 0 ? x : char.ToUpperInvariant(x[0]) + x[1..]));

    /// <summary>
    /// Lower-cases the first character of each dotted part: "Active" becomes "active".
    /// </summary>
    public static string LowerCaseFirstCharacters(this string value) =>
        string.Join(PathSeparator, value.Split(PathSeparator).Select(x => x.Length == 0 ? x : char.ToLowerInvariant(x[0]) + x[1..]));
}
