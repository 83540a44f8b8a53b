/*
 * Moves an activated license to deactivated through a MediatR command. The handler loads the
 * license by id and fails with a translated error unless its status is Activated. Otherwise it
 * calls the domain Deactivate with the optional note and saves. A FluentValidation validator for
 * the same command requires a non-empty id and caps the note at 4096 characters.
 */
using FluentResults;
using FluentValidation;
using MediatR;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.Common.Errors;
using LicenseActivationManager.Domain.Enums;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Commands.DeactivateLicense;

[RequiresValidLicense]
public record DeactivateLicenseCommand(Guid Id, string? Note) : BaseCommand<Result>;

/// <summary>
/// Returned inside a failed Result rather than thrown; the translation key passed to the base class
/// identifies the message.
/// </summary>
public class LicenseNotActivatedError : ApplicationError
{
	private const string TranslationKey = "application.admin_panel.licenses.commands.deactivate_license.license_not_activated_error";
	public LicenseNotActivatedError() : base(TranslationKey) { }
}

internal class DeactivateLicenseCommandHandler : IRequestHandler<DeactivateLicenseCommand, Result>
{
	private readonly IApplicationDbContext _context;
	
	public DeactivateLicenseCommandHandler(IApplicationDbContext context)
	{
		_context = context;
	}
	
	public async Task<Result> Handle(DeactivateLicenseCommand command, CancellationToken cancellationToken)
	{
		// FirstAsync throws when no license has this id, so a missing license surfaces as an
		// exception, not as a failed Result.
		var license = await _context.Licenses.FirstAsync(x => x.Id == command.Id, cancellationToken);
		
		// Checked before any change, so a rejected request leaves nothing for SaveChangesAsync to
		// write.
		if (license.Status != ELicenseStatus.Activated)
			return Result.Fail(new LicenseNotActivatedError());
		
		license.Deactivate(command.Note);
		
		await _context.SaveChangesAsync(cancellationToken);
		return Result.Ok();
	}
}

internal class DeactivateLicenseCommandValidator : AbstractValidator<DeactivateLicenseCommand>
{
	public DeactivateLicenseCommandValidator()
	{
		RuleFor(x => x.Id).NotEmpty();
		// A null note passes, since length rules skip null; WithName replaces the property name
		// shown in the message with this key.
		RuleFor(x => x.Note).MaximumLength(4096)
			.WithName("common.admin_panel.license.note");
	}
}
