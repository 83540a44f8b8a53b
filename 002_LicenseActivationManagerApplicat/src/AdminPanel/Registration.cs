/*
 * Wires the admin panel's command validators and entity mappers into the dependency injection
 * container through one extension method on IServiceCollection. Each account, customer, settings,
 * license and product command gets exactly one FluentValidation validator, bound to its closed
 * IValidator<T> interface with scoped lifetime, so consumers ask for a validator by command type.
 * The five mappers are bound as singletons behind their interfaces. The order of the individual
 * registrations does not matter, because every service type registered here is distinct.
 */
using FluentValidation;
using LicenseActivationManager.Application.AdminPanel.Accounts.Commands.CreateAccount;
using LicenseActivationManager.Application.AdminPanel.Accounts.Commands.DeleteAccount;
using LicenseActivationManager.Application.AdminPanel.Accounts.Commands.UpdateAccount;
using LicenseActivationManager.Application.AdminPanel.Accounts.Commands.UpdateAccountPassword;
using LicenseActivationManager.Application.AdminPanel.Accounts.Mapper;
using LicenseActivationManager.Application.AdminPanel.Customers.Commands.CreateCustomer;
using LicenseActivationManager.Application.AdminPanel.Customers.Commands.DeleteCustomer;
using LicenseActivationManager.Application.AdminPanel.Customers.Commands.UpdateCustomer;
using LicenseActivationManager.Application.AdminPanel.Customers.Mapper;
using LicenseActivationManager.Application.AdminPanel.Licenses.Commands.ActivateLicense;
using LicenseActivationManager.Application.AdminPanel.Licenses.Commands.CreateLicense;
using LicenseActivationManager.Application.AdminPanel.Licenses.Commands.DeactivateLicense;
using LicenseActivationManager.Application.AdminPanel.Licenses.Commands.DeleteLicense;
using LicenseActivationManager.Application.AdminPanel.Licenses.Commands.RevokeLicense;
using LicenseActivationManager.Application.AdminPanel.Licenses.Commands.UpdateLicense;
using LicenseActivationManager.Application.AdminPanel.Licenses.Mapper;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.CreateProduct;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.CreateProductFeature;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.CreateProductLimitation;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.DeleteProduct;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.DeleteProductFeature;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.DeleteProductLimitation;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.UpdateProduct;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.UpdateProductFeature;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.UpdateProductLimitation;
using LicenseActivationManager.Application.AdminPanel.Products.Mapper;
using LicenseActivationManager.Application.AdminPanel.Settings.Commands.LicenseActivation;
using LicenseActivationManager.Application.AdminPanel.Settings.Commands.ManualLicenseActivation;
using LicenseActivationManager.Application.AdminPanel.Settings.Commands.UpdateAboutUsPageSettings;
using LicenseActivationManager.Application.AdminPanel.Settings.Commands.UpdateContactUsPageSettings;
using LicenseActivationManager.Application.AdminPanel.Settings.Commands.UpdateGeneralSettings;
using LicenseActivationManager.Application.AdminPanel.Settings.Mapper;
using Microsoft.Extensions.DependencyInjection;

namespace LicenseActivationManager.Application.AdminPanel;

/// <summary>
/// Static holder for the extension method; it keeps no state of its own.
/// </summary>
public static class Registration
{
    /// <summary>
    /// Adds the registrations to the given collection and returns that same collection, so the call
    /// can be chained, e.g. services.RegisterAdminPanel().AddOtherServices(). Calling it twice adds
    /// every descriptor twice: a single resolve then gets the later registration, while resolving
    /// IEnumerable&lt;IValidator&lt;T&gt;&gt; gets both instances.
    /// </summary>
    public static IServiceCollection RegisterAdminPanel(this IServiceCollection services)
    {
        #region Validators

            #region Account Commands

                // Scoped lifetime gives one validator instance per scope, for example one per web
                // request, so a validator may depend on scoped services such as a database context
                // without outliving them.
                services.AddScoped<IValidator<CreateAccountCommand>, CreateAccountCommandValidator>();

                services.AddScoped<IValidator<UpdateAccountCommand>, UpdateAccountCommandValidator>();

                services.AddScoped<IValidator<UpdateAccountPasswordCommand>, UpdateAccountPasswordCommandValidator>();

                services.AddScoped<IValidator<DeleteAccountCommand>, DeleteAccountCommandValidator>();

            #endregion

            #region Customer Commands

                // Customer validators follow the same pattern: the binding is keyed by command
                // type, so renaming or splitting a command means changing its line here, or its
                // validator will no longer be found for it.
                services.AddScoped<IValidator<CreateCustomerCommand>, CreateCustomerCommandValidator>();

                services.AddScoped<IValidator<UpdateCustomerCommand>, UpdateCustomerCommandValidator>();

                services.AddScoped<IValidator<DeleteCustomerCommand>, DeleteCustomerCommandValidator>();

            #endregion

            #region Settings Commands

                // Settings commands, including the two license-activation commands, use the same
                // scoped IValidator<T> lookup as the other command groups.
                services.AddScoped<IValidator<ManualLicenseActivationCommand>, ManualLicenseActivationCommandValidator>();

                services.AddScoped<IValidator<LicenseActivationCommand>, LicenseActivationCommandValidator>();

                services.AddScoped<IValidator<UpdateGeneralSettingsCommand>, UpdateGeneralSettingsCommandValidator>();

                services.AddScoped<IValidator<UpdateAboutUsPageSettingsCommand>, UpdateAboutUsPageSettingsCommandValidator>();

                services.AddScoped<IValidator<UpdateContactUsPageSettingsCommand>, UpdateContactUsPageSettingsCommandValidator>();

            #endregion

            #region License Commands

            // Each license lifecycle command, from creation through activation, deactivation and
            // revocation, gets its own validator, so the rules for one state change do not apply
            // to another.
            services.AddScoped<IValidator<CreateLicenseCommand>, CreateLicenseCommandValidator>();

            services.AddScoped<IValidator<UpdateLicenseCommand>, UpdateLicenseCommandValidator>();

            services.AddScoped<IValidator<DeleteLicenseCommand>, DeleteLicenseCommandValidator>();

            services.AddScoped<IValidator<ActivateLicenseCommand>, ActivateLicenseCommandValidator>();

            services.AddScoped<IValidator<DeactivateLicenseCommand>, DeactivateLicenseCommandValidator>();

            services.AddScoped<IValidator<RevokeLicenseCommand>, RevokeLicenseCommandValidator>();

            #endregion

            #region Product Commands

                // Product commands cover the product itself plus its features and limitations, and
                // each of the nine has a separate validator bound here.
                services.AddScoped<IValidator<CreateProductCommand>, CreateProductCommandValidator>();

                services.AddScoped<IValidator<UpdateProductCommand>, UpdateProductCommandValidator>();

                services.AddScoped<IValidator<DeleteProductCommand>, DeleteProductCommandValidator>();

                services.AddScoped<IValidator<CreateProductFeatureCommand>, CreateProductFeatureCommandValidator>();

                services.AddScoped<IValidator<UpdateProductFeatureCommand>, UpdateProductFeatureCommandValidator>();

                services.AddScoped<IValidator<DeleteProductFeatureCommand>, DeleteProductFeatureCommandValidator>();

                services.AddScoped<IValidator<CreateProductLimitationCommand>, CreateProductLimitationCommandValidator>();

                services.AddScoped<IValidator<UpdateProductLimitationCommand>, UpdateProductLimitationCommandValidator>();

                services.AddScoped<IValidator<DeleteProductLimitationCommand>, DeleteProductLimitationCommandValidator>();

            #endregion

        #endregion

        #region Mappers

            // Singleton lifetime means one mapper instance is shared by every request for the life
            // of the container. A mapper must therefore hold no per-request state, and it must not
            // take scoped services in its constructor, because it would keep them past their
            // scope.
            services.AddSingleton<IAccountMapper, AccountMapper>();

            services.AddSingleton<ICustomerMapper, CustomerMapper>();

            services.AddSingleton<ISettingsMapper, SettingsMapper>();

            services.AddSingleton<IProductMapper, ProductMapper>();

            services.AddSingleton<ILicenseMapper, LicenseMapper>();

        #endregion

        // Returning the incoming collection rather than a new one is what lets the caller chain
        // further registrations.
        return services;
    }
}
