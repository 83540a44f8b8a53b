namespace LicenseActivationManager.Web.Pages.Product;
