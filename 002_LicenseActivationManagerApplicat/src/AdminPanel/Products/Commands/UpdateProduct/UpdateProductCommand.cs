/*
 * Handles a licensed request that renames a product, changes its description and sets whether it
 * is active, and returns a FluentResults result carrying the mapped DTO. The validator checks the
 * command's fields. The handler loads the product, rejects a name that another product already
 * uses, applies the changes, saves them and maps the entity.
 */
using FluentResults;
using FluentValidation;
using LicenseActivationManager.Application.AdminPanel.Products.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.Common.Errors;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.UpdateProduct;

public class ProductAlreadyExistsError() :
	ApplicationPropertyError(
		nameof(UpdateProductCommand.Name),
		"application.admin_panel.products.commands.update_product.product_already_exists_error"
	)
{
	private const string TranslationKey = "application.admin_panel.products.commands.update_product.product_already_exists_error";
}

[RequiresValidLicense]
public record UpdateProductCommand(Guid Id, string Name, string Description, bool Active)
	: BaseCommand<Result<ProductDto>>;

internal class UpdateProductCommandHandler :
	IRequestHandler<UpdateProductCommand, Result<ProductDto>>
{
	private readonly IApplicationDbContext _context;
	private readonly IProductMapper _mapper;

	public UpdateProductCommandHandler(
		IApplicationDbContext context,
		IProductMapper mapper
	)
	{
		_context = context;
		_mapper = mapper;
	}

	public async Task<Result<ProductDto>> Handle(
		UpdateProductCommand command,
		CancellationToken cancellationToken
	)
	{
		// Limitations and Features are included because the mapper lists them in the returned DTO.
		// FirstAsync throws when no product has this Id; it does not return a failed result.
		var product = await _context.Products
			.Include(x => x.Limitations)
			.Include(x => x.Features)
			.FirstAsync(x => x.Id == command.Id, cancellationToken);

		// The product's own Id is excluded, so saving a product under its current name does not
		// count as a duplicate.
		var productWithSameEmailAlreadyExists = await _context.Products
			.AnyAsync(x => x.Name == command.Name && x.Id != command.Id, cancellationToken);

		if (productWithSameEmailAlreadyExists)
		{
			return Result.Fail(new ProductAlreadyExistsError());
		}

		product.UpdateName(command.Name);
		product.UpdateDescription(command.Description);

		// Active is applied as a full state, not a toggle: false always calls Deactivate.
		if (command.Active)
		{
			product.Activate();
		}
		else
		{
			product.Deactivate();
		}

		await _context.SaveChangesAsync(cancellationToken);

		return Result.Ok(_mapper.ToDto(product));
	}
}

internal class UpdateProductCommandValidator : AbstractValidator<UpdateProductCommand>
{
	public UpdateProductCommandValidator()
	{
		RuleFor(x => x.Id)
			.NotNull();

		RuleFor(x => x.Name)
			.NotEmpty()
			.MinimumLength(1)
			.MaximumLength(64)
			.WithName("common.admin_panel.product.name");

		// Description has only an upper length limit, so an empty string passes.
		RuleFor(x => x.Description)
			.MaximumLength(4096)
			.WithName("common.admin_panel.product.description");
	}
}
