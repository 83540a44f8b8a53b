using LicenseActivationManager.Application.AdminPanel.Products.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Errors;
using LicenseActivationManager.Application.Common.SignatureProviders;
using LicenseActivationManager.Domain;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.CreateProduct;

/// <summary>
/// Represents the handler for processing the <see cref="CreateProductCommand"/> command.
/// </summary>
internal class CreateProductCommandHandler : IRequestHandler<CreateProductCommand, Result<ProductDto>>
{
    private readonly IApplicationDbContext _context;
    private readonly IUniqueIdentifierGenerator _uniqueIdentifierGenerator;
    private readonly ISignatureProvider _signatureProvider;
    private readonly IProductMapper _mapper;
    private readonly IApplicationLicenseProvider _applicationLicenseProvider;

    /// <summary>
    /// Initializes a new instance of the <see cref="CreateProductCommandHandler"/> class.
    /// </summary>
    /// <param name="context">The application database context.</param>
    /// <param name="uniqueIdentifierGenerator">The generator for unique identifiers.</param>
    /// <param name="signatureProvider">The provider for signatures.</param>
    /// <param name="mapper">The mapper for converting models to DTOs.</param>
    public CreateProductCommandHandler(IApplicationDbContext context, IUniqueIdentifierGenerator uniqueIdentifierGenerator, ISignatureProvider signatureProvider, IProductMapper mapper, IApplicationLicenseProvider applicationLicenseProvider)
    {
        _context = context;
        _uniqueIdentifierGenerator = uniqueIdentifierGenerator;
        _signatureProvider = signatureProvider;
        _mapper = mapper;
        _applicationLicenseProvider = applicationLicenseProvider;
    }

    /// <summary>
    /// Handles the command to create a new product.
    /// </summary>
    /// <param name="command">The command containing product details.</param>
    /// <param name="cancellationToken">A cancellation token to observe.</param>
    /// <returns>A result containing the created product DTO or an error.</returns>
    public async Task<Result<ProductDto>> Handle(CreateProductCommand command, CancellationToken cancellationToken)
    {
        // The limit is checked against all stored products; with MaxProducts 5 and 5 stored,
        // creation is refused, and a limit of 0 refuses every creation.
        var productCount = await _context.Products.CountAsync(cancellationToken);
        var maxProductCount = _applicationLicenseProvider.GetLicense().MaxProducts;
        if (productCount >= maxProductCount)
        {
            return Result.Fail(new MaxProductLimitReachedError(productCount, maxProductCount));
        }

        // Uniqueness is checked by reading first, so two concurrent requests with the same name
        // can both pass unless the database enforces it.
        var isProductNameExists = await _context.Products.AnyAsync(x => x.Name == command.Name, cancellationToken);

        if (isProductNameExists)
        {
            return Result.Fail(new ProductAlreadyExistsError());
        }

        Result<ProductDto> result;

        // Each product receives its own newly generated key pair, produced only after both checks
        // pass so no keys are made for rejected requests.
        var signatureKeysPair = _signatureProvider.GenerateKeysPair();

        var model = new Product(
            id: _uniqueIdentifierGenerator.Get(),
            name: command.Name,
            privateKey: signatureKeysPair.PrivateKey,
            publicKey: signatureKeysPair.PublicKey,
            description: command.Description
        );

        _context.Products.Add(model);

        // The DTO is mapped after saving so it reflects the persisted product.
        await _context.SaveChangesAsync(cancellationToken);

        result = Result.Ok(_mapper.ToDto(model));

        return result;
    }
}
