#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(LicenseActivationManager.Web.Pages.Authentication.Areas_AdminPanel_Views_Authentication_Footer), @"mvc.1.0.view", @"/Areas/AdminPanel/Views/Authentication/Footer.cshtml")]

namespace LicenseActivationManager.Web.Pages.Authentication
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Razor;
    using global::Microsoft.AspNetCore.Mvc.Razor.Internal;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::MediatR;
    using global::LicenseActivationManager.Application.Common;
    using LicenseActivationManager.Application.PublicPages.Queries.LoadApplicationOwner;

    internal sealed class Areas_AdminPanel_Views_Authentication_Footer : RazorPage<object>
    {
        [RazorInject]
        public IMediator _mediator { get; private set; }

        [RazorInject]
        public IApplicationLocalizer _localizer { get; private set; }

        [RazorInject]
        public IApplicationVersionProvider _applicationVersionProvider { get; private set; }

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
    var applicationOwner = await _mediator.Send(new LoadApplicationOwnerQuery());
WriteLiteral("\r\n\r\n<div class=\"text-center text-secondary mt-3\">\r\n    ");
Write(_localizer.Localize("web.global.legal_primary"));
WriteLiteral(" ");
Write(System.DateTime.Now.Year);
WriteLiteral(" <a");
BeginWriteAttribute("href", " href=\"", 353, "\"", 381, 1);
WriteAttributeValue("", 360, applicationOwner.Url, 360, 21, false);
EndWriteAttribute();
WriteLiteral(" target=\"_blank\">");
Write(applicationOwner.Name);
WriteLiteral("</a>.\r\n    <br />\r\n    ");
Write(_localizer.Localize("web.global.legal_secondary"));
WriteLiteral(" ");
Write(_localizer.Localize("web.global.version"));
WriteLiteral(": ");
Write(_applicationVersionProvider.GetVersion());
WriteLiteral("\r\n</div>");
        }
    }
}
#pragma warning restore 1591
