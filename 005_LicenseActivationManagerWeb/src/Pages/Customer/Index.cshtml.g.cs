#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(LicenseActivationManager.Web.Pages.Customer.Areas_AdminPanel_Views_Customer_Index), @"mvc.1.0.view", @"/Areas/AdminPanel/Views/Customer/Index.cshtml")]

namespace LicenseActivationManager.Web.Pages.Customer
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Razor;
    using global::Microsoft.AspNetCore.Mvc.Razor.Internal;
    using global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.TagHelpers;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using global::Microsoft.AspNetCore.Razor.TagHelpers;
    using global::LicenseActivationManager.Application.Common;

    internal sealed class Areas_AdminPanel_Views_Customer_Index : RazorPage<object>
    {
        private static readonly TagHelperAttribute IndexScriptSource = new TagHelperAttribute("src", "~/areas/admin-panel/customer/index.js?", HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute CreateModalScriptSource = new TagHelperAttribute("src", "~/areas/admin-panel/customer/customer-create-modal.js", HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute UpdateModalScriptSource = new TagHelperAttribute("src", "~/areas/admin-panel/customer/customer-update-modal.js", HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute DeleteModalScriptSource = new TagHelperAttribute("src", "~/areas/admin-panel/customer/customer-delete-modal.js", HtmlAttributeValueStyle.DoubleQuotes);

        private readonly TagHelperRunner _tagHelperRunner = new TagHelperRunner();
        private TagHelperScopeManager _tagHelperScopeManager;
        private TagHelperExecutionContext _tagHelperExecutionContext;

        private TagHelperScopeManager TagHelperScopeManager
        {
            get
            {
                if (_tagHelperScopeManager == null)
                {
                    _tagHelperScopeManager = new TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return _tagHelperScopeManager;
            }
        }

        [RazorInject]
        public IApplicationLocalizer _localizer { get; private set; }

        [RazorInject]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }

        [RazorInject]
        public IUrlHelper Url { get; private set; }

        [RazorInject]
        public IViewComponentHelper Component { get; private set; }

        [RazorInject]
        public IJsonHelper Json { get; private set; }

        [RazorInject]
        public IHtmlHelper<object> Html { get; private set; }

        public override async Task ExecuteAsync()
        {
WriteLiteral("\r\n");
    Layout = "_Layout";
    ViewData["PagePreTitle"] = _localizer.Localize("web.global.admin_panel");
    ViewData["PageTitle"] = _localizer.Localize("web.global.admin_panel.customers");
WriteLiteral("\r\n\r\n<table id=\"admin-panel-customer-index-table\" class=\"table table-hover table-vcenter\" data-use-state-persistance=\"true\" data-state-persistance-minutes=\"-1\"></table>\r\n\r\n\r\n");
DefineSection("PageHeaderActions", async() => {
WriteLiteral("\r\n    \r\n");
WriteLiteral(@"    <button type=""button"" class=""btn btn-primary btn-5 d-none d-sm-inline-block"" data-bs-toggle=""modal"" data-bs-target=""#customer-create-modal"">
        <svg xmlns=""http://www.w3.org/2000/svg"" width=""24"" height=""24"" viewBox=""0 0 24 24"" fill=""none"" stroke=""currentColor"" stroke-width=""2"" stroke-linecap=""round"" stroke-linejoin=""round"" class=""icon icon-2"">
            <path d=""M12 5l0 14""></path>
            <path d=""M5 12l14 0""></path>
        </svg>
        ".Replace("\r\n", "\n").Replace("\n", "\r\n"));
   Write(_localizer.Localize("web.admin_panel.customer.create_button"));
WriteLiteral("\r\n    </button>\r\n\r\n");
WriteLiteral(@"    <button type=""button"" class=""btn btn-primary btn-6 d-sm-none btn-icon"" data-bs-toggle=""modal"" data-bs-target=""#customer-create-modal"">
        <svg xmlns=""http://www.w3.org/2000/svg"" width=""24"" height=""24"" viewBox=""0 0 24 24"" fill=""none"" stroke=""currentColor"" stroke-width=""2"" stroke-linecap=""round"" stroke-linejoin=""round"" class=""icon icon-2"">
            <path d=""M12 5l0 14""></path>
            <path d=""M5 12l14 0""></path>
        </svg>
    </button>
".Replace("\r\n", "\n").Replace("\n", "\r\n"));
}
);
WriteLiteral("\r\n");
DefineSection("ViewScripts", async() => {
WriteLiteral("\r\n    ");
await WriteScriptTagAsync("3c9c11d0d1e572f69034c1a82ab366f31484740b31a41c7ed1dfcd9e8c5d31d510581", IndexScriptSource);
WriteLiteral("\r\n    ");
await WriteScriptTagAsync("3c9c11d0d1e572f69034c1a82ab366f31484740b31a41c7ed1dfcd9e8c5d31d512646", CreateModalScriptSource);
WriteLiteral("\r\n    ");
await WriteScriptTagAsync("3c9c11d0d1e572f69034c1a82ab366f31484740b31a41c7ed1dfcd9e8c5d31d514711", UpdateModalScriptSource);
WriteLiteral("\r\n    ");
await WriteScriptTagAsync("3c9c11d0d1e572f69034c1a82ab366f31484740b31a41c7ed1dfcd9e8c5d31d516776", DeleteModalScriptSource);
WriteLiteral("\r\n");
}
);
WriteLiteral("\r\n");
Write(await Html.PartialAsync("/Areas/AdminPanel/Views/Customer/CustomerCreateModal.cshtml", new LicenseActivationManager.Web.Areas.AdminPanel.Models.Customer.CustomerCreateViewModel()));
WriteLiteral("\r\n");
Write(await Html.PartialAsync("/Areas/AdminPanel/Views/Customer/CustomerUpdateModal.cshtml", new LicenseActivationManager.Web.Areas.AdminPanel.Models.Customer.CustomerUpdateViewModel()));
WriteLiteral("\r\n");
Write(await Html.PartialAsync("/Areas/AdminPanel/Views/Customer/CustomerDeleteModal.cshtml", new LicenseActivationManager.Web.Areas.AdminPanel.Models.Customer.CustomerDeleteViewModel()));
WriteLiteral("\r\n");
        }

        private async Task WriteScriptTagAsync(string uniqueId, TagHelperAttribute sourceAttribute)
        {
            _tagHelperExecutionContext = TagHelperScopeManager.Begin("script", TagMode.StartTagAndEndTag, uniqueId, () => Task.CompletedTask);
            var urlResolutionTagHelper = CreateTagHelper<UrlResolutionTagHelper>();
            _tagHelperExecutionContext.Add(urlResolutionTagHelper);
            var scriptTagHelper = CreateTagHelper<ScriptTagHelper>();
            _tagHelperExecutionContext.Add(scriptTagHelper);
            scriptTagHelper.Src = (string)sourceAttribute.Value;
            _tagHelperExecutionContext.AddTagHelperAttribute(sourceAttribute);
            scriptTagHelper.AppendVersion = true;
            _tagHelperExecutionContext.AddTagHelperAttribute("asp-append-version", scriptTagHelper.AppendVersion, HtmlAttributeValueStyle.DoubleQuotes);
            await _tagHelperRunner.RunAsync(_tagHelperExecutionContext);
            if (!_tagHelperExecutionContext.Output.IsContentModified)
            {
                await _tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(_tagHelperExecutionContext.Output);
            _tagHelperExecutionContext = TagHelperScopeManager.End();
        }
    }
}
#pragma warning restore 1591
