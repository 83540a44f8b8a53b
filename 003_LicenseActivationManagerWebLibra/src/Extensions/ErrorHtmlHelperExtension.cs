/*
 * Renders model-level ModelState errors as dismissible alert boxes, each with an inline SVG icon
 * followed by the error text. It reads only the entry under the empty key, which is where
 * ControllerResponseExtension.AddErrorResult puts errors that belong to no property.
 */
namespace LicenseActivationManager.Web.Library.Extensions
{
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc.Rendering;

    public static class ErrorHtmlHelperExtension
    {
        /// <summary>
        /// Empty string is the ModelState key for errors not tied to a property.
        /// </summary>
        private static readonly String GlobalModelErrorsKey = String.Empty;

        public static IHtmlContent RenderModelErrors(this IHtmlHelper helper)
        {
            var fullHtml = new HtmlContentBuilder();

            // When ModelState is valid or has no model-level entry, an empty builder is returned,
            // so the view prints nothing.
            if (!helper.ViewData.ModelState.IsValid && helper.ViewData.ModelState[GlobalModelErrorsKey] is not null)
            {
                foreach (var htmlError in helper.ViewData.ModelState[GlobalModelErrorsKey]!.Errors)
                {
                    var iconDiv = new TagBuilder("div");
                    iconDiv.MergeAttribute("class", "alert-icon");
                    iconDiv.InnerHtml.AppendHtml(@"<svg xmlns=""http://www.w3.org/2000/svg"" width=""24"" height=""24"" viewBox=""0 0 24 24"" fill=""none"" stroke=""currentColor"" stroke-width=""2"" stroke-linecap=""round"" stroke-linejoin=""round"" class=""icon alert-icon icon-2"">
                        <path d=""M3 12a9 9 0 1 0 18 0a9 9 0 0 0 -18 0""></path>
                        <path d=""M12 8v4""></path>
                        <path d=""M12 16h.01""></path>
                    </svg>");

                    var alertDiv = new TagBuilder("div");
                    alertDiv.MergeAttribute("class", "alert alert-danger alert-dismissible");
                    alertDiv.MergeAttribute("role", "alert");
                    alertDiv.InnerHtml.AppendHtml(iconDiv);
                    // Append, unlike AppendHtml, HTML-encodes the message, so error text cannot
                    // inject markup into the page.
                    alertDiv.InnerHtml.Append(htmlError.ErrorMessage!.ToString());

                    fullHtml.AppendHtml(alertDiv);
                }
            }

            return fullHtml;
        }
    }
}
