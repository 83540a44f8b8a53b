using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Errors;
using LicenseActivationManager.Domain;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.DeleteProductLimitation;

/// <summary>
/// Represents the handler for processing the <see cref="DeleteProductLimitationCommand"/> command.
/// </summary>
internal class DeleteProductLimitationCommandHandler : IRequestHandler<DeleteProductLimitationCommand, Result>
{
    private readonly IApplicationDbContext _context;

    /// <summary>
    /// Initializes a new instance of the <see cref="DeleteProductLimitationCommandHandler"/> class.
    /// </summary>
    /// <param name="context">The application database context.</param>
    public DeleteProductLimitationCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Handles the command to remove a limitation from a product.
    /// </summary>
    /// <param name="command">The command containing the product ID and limitation code.</param>
    /// <param name="cancellationToken">A cancellation token to observe.</param>
    /// <returns>A result indicating success or failure of the operation.</returns>
    public async Task<Result> Handle(DeleteProductLimitationCommand command, CancellationToken cancellationToken)
    {
        // Limitations are loaded so RemoveLimitation works on the tracked collection and the
        // removal is persisted on save.
        var product = await _context.Products
            .Include(x => x.Limitations)
            .FirstAsync(x => x.Id == command.ProductId, cancellationToken);

        // The usage check is scoped to this product's licenses, so the same code on another
        // product does not block removal.
        var isUsedInLicense = await _context.Licenses
            .AnyAsync(x => x.Product.Id == command.ProductId && x.Limitations.Any(l => l.Code == command.Code), cancellationToken);
        if (isUsedInLicense)
        {
            // Nothing has been modified yet, so failing here leaves the database untouched.
            return Result.Fail(new LimitationUsedInLicenseError());
        }

        // An unknown code reaches this call too; the handler itself does not check that the
        // product has it.
        product.RemoveLimitation(command.Code);
        await _context.SaveChangesAsync(cancellationToken);

        return Result.Ok();
    }
}
