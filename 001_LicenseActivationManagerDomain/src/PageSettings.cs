namespace LicenseActivationManager.Domain;

/// <summary>
/// A public page's content and whether the public site shows it.
/// </summary>
public class PageSettings
{
    public bool Show { get; private set; }
    public string Html { get; private set; } = null!;

    internal PageSettings() { }

    internal PageSettings(bool show, string html)
    {
        Show = show;
        Html = html;
    }

    public void Update(bool show, string html)
    {
        ArgumentNullException.ThrowIfNull(html);

        Show = show;
        Html = html;
    }
}
