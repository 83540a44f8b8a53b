using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Errors;
using LicenseActivationManager.Domain;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.DeleteProduct;

/// <summary>
/// Represents the handler for processing the <see cref="DeleteProductCommand"/> command.
/// </summary>
internal class DeleteProductCommandHandler : IRequestHandler<DeleteProductCommand, Result>
{
    private readonly IApplicationDbContext _context;

    /// <summary>
    /// Initializes a new instance of the <see cref="DeleteProductCommandHandler"/> class.
    /// </summary>
    /// <param name="context">The application database context.</param>
    public DeleteProductCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Handles the command to delete a product.
    /// </summary>
    /// <param name="command">The command containing the product ID to delete.</param>
    /// <param name="cancellationToken">A cancellation token to observe.</param>
    /// <returns>A result indicating success or failure of the operation.</returns>
    public async Task<Result> Handle(DeleteProductCommand command, CancellationToken cancellationToken)
    {
        // FirstAsync throws when no product has this id, so an unknown id surfaces as an exception
        // rather than a failed Result.
        var entity = await _context.Products.FirstAsync(x => x.Id == command.Id, cancellationToken);

        // Licenses are removed explicitly in the same change set as the product, so a single
        // SaveChangesAsync deletes both or neither.
        var licensesToDelete = await _context.Licenses.Where(x => x.Product.Id == command.Id).ToListAsync(cancellationToken);
        _context.Licenses.RemoveRange(licensesToDelete);

        _context.Products.Remove(entity);
        await _context.SaveChangesAsync(cancellationToken);

        return Result.Ok();
    }
}
