/*
 * Edits a license that is still in Created status and returns its updated DTO. The handler loads
 * the license with its features, limitations, product and customer. It refuses any other status
 * and refuses an activation key held by a different license. It then updates key, expiration and
 * note and replaces the feature and limitation sets wholesale before saving and mapping the
 * result. The validator bounds the id, key and note.
 */
using Microsoft.EntityFrameworkCore;
using FluentResults;
using FluentValidation;
using MediatR;
using LicenseActivationManager.Application.AdminPanel.Licenses.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Domain.Enums;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Commands.UpdateLicense;

[RequiresValidLicense]
public record UpdateLicenseCommand(
	Guid Id,
	string ActivationKey,
	DateTimeOffset? ExpirationDateTime,
	string? Note,
	List<string> Features,
	List<KeyValuePair<string, int>> Limitations) : BaseCommand<Result<LicenseDto>>;

internal class UpdateLicenseCommandHandler : IRequestHandler<UpdateLicenseCommand, Result<LicenseDto>>
{
	private readonly IApplicationDbContext _context;
	private readonly ILicenseMapper _mapper;

	public UpdateLicenseCommandHandler(IApplicationDbContext context, ILicenseMapper mapper)
	{
		_context = context;
		_mapper = mapper;
	}

	public async Task<Result<LicenseDto>> Handle(UpdateLicenseCommand command, CancellationToken cancellationToken)
	{
		// The license's own Features and Limitations must be loaded for the clear calls below to
		// reach the stored entries; product and customer come along in the same query, and
		// FirstAsync throws if the id is unknown.
		var license = await _context.Licenses
			.Include(x => x.Features)
			.Include(x => x.Limitations)
			.Include(x => x.Product).ThenInclude(x => x.Features)
			.Include(x => x.Product).ThenInclude(x => x.Limitations)
			.Include(x => x.Customer)
			.FirstAsync(x => x.Id == command.Id, cancellationToken);
		
		if (license.Status != ELicenseStatus.Created)
			return Result.Fail(new LicenseNotInCreatedStatusError());
		
		// The license itself is excluded, so resubmitting its current key is not counted as a
		// clash.
		var isKeyTaken = await _context.Licenses
			.AnyAsync(x => x.ActivationKey == command.ActivationKey && x.Id != command.Id, cancellationToken);
		if (isKeyTaken)
			return Result.Fail(new LicenseActivationKeyAlreadyExistsError());
		
		license.UpdateDetails(command.ActivationKey, command.ExpirationDateTime, command.Note);
        
		// Clearing then re-adding replaces the lists outright: current features A and C with
		// command features A and B leave exactly A and B.
		license.ClearFeatures();
		license.ClearLimitations();
		
		foreach (var feature in command.Features)
			license.AddFeature(feature);
        
		foreach (var (code, amount) in command.Limitations)
			license.AddLimitation(code, amount);
		
		await _context.SaveChangesAsync(cancellationToken);
		
		// Mapped after saving, from the same tracked entity that was just changed.
		return Result.Ok(_mapper.ToDto(license));
	}
}

internal class UpdateLicenseCommandValidator : AbstractValidator<UpdateLicenseCommand>
{
	public UpdateLicenseCommandValidator()
	{
		RuleFor(x => x.Id).NotEmpty();
		RuleFor(x => x.ActivationKey).NotEmpty().MaximumLength(64)
			.WithName("common.admin_panel.license.activation_key");
		RuleFor(x => x.Note).MaximumLength(4096)
			.WithName("common.admin_panel.license.note");
	}
}
