namespace LicenseActivationManager.Web.Library.Extensions
{
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc.Rendering;

    public static class FormFieldHtmlHelperExtension
    {
        /// <summary>
        /// A labelled form field named like its view model property, with the feedback element the
        /// admin scripts put that property's error into. Types are input types plus "textarea"; a
        /// value, when given, fills the field (a checkbox is checked by true).
        /// </summary>
        public static IHtmlContent FormField(this IHtmlHelper helper, string name, string label, string type = "text", bool readOnly = false, object? value = null)
        {
            var field = new TagBuilder(type == "textarea" ? "textarea" : "input");
            field.MergeAttribute("name", name);
            field.MergeAttribute("id", $"{name}-{Guid.NewGuid():N}");
            if (type == "textarea")
            {
                field.MergeAttribute("rows", "3");
                field.InnerHtml.Append(value?.ToString() ?? string.Empty);
            }
            else
            {
                field.MergeAttribute("type", type);
                field.TagRenderMode = TagRenderMode.SelfClosing;
            }
            if (value is not null && type is not ("textarea" or "checkbox"))
            {
                field.MergeAttribute("value", value.ToString());
            }
            if (type == "checkbox")
            {
                field.MergeAttribute("value", "true");
                if (value is true)
                {
                    field.MergeAttribute("checked", "checked");
                }
            }
            if (readOnly)
            {
                field.MergeAttribute("readonly", "readonly");
            }
            field.AddCssClass(type == "checkbox" ? "form-check-input" : "form-control");

            var labelTag = new TagBuilder(type == "checkbox" ? "span" : "label");
            labelTag.AddCssClass(type == "checkbox" ? "form-check-label" : "form-label");
            labelTag.MergeAttribute("for", field.Attributes["id"]!);
            labelTag.InnerHtml.Append(label);

            var feedback = new TagBuilder("div");
            feedback.AddCssClass("invalid-feedback");
            feedback.MergeAttribute("data-valmsg-for", name);

            var wrapper = new TagBuilder(type == "checkbox" ? "label" : "div");
            wrapper.AddCssClass(type == "checkbox" ? "form-check mb-3" : "mb-3");
            if (type == "checkbox")
            {
                wrapper.InnerHtml.AppendHtml(field).AppendHtml(labelTag);
            }
            else
            {
                wrapper.InnerHtml.AppendHtml(labelTag).AppendHtml(field);
            }
            wrapper.InnerHtml.AppendHtml(feedback);

            return wrapper;
        }
    }
}
