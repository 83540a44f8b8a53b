// Stand-in for the maker's licensing server, which is not part of this code. It answers the public
// activation endpoint that ILicensingPublicApiClient calls, and as a licence server's stand-in it
// always refuses: every activation key gets 400 with the ApiBadRequestResponse shape.
// Start: dotnet run --project stubs/LicensingApiStandIn -- --urls http://127.0.0.1:5080
LicensingApiStandIn.StandInServer.Create(args).Run();

namespace LicensingApiStandIn
{
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Http;

    public static class StandInServer
    {
        public static WebApplication Create(string[] args)
        {
            var app = WebApplication.CreateBuilder(args).Build();

            app.MapPost("/Api/Public/v{version}/License/ActivateLicense", () => Results.BadRequest(new
            {
                errors = new[]
                {
                    new
                    {
                        propertyName = "ActivationKey",
                        code = "LicenseNotFoundError",
                        message = "License with the provided activation key was not found !"
                    }
                }
            }));

            return app;
        }
    }
}
