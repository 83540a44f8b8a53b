/*
 * Revokes a license through a MediatR command. The handler loads it by id and fails with
 * LicenseAlreadyRevokedError only when it is already Revoked. Unlike deactivation, every other
 * status is accepted, and the domain Revoke is called with the optional note before saving. The
 * validator requires a non-empty id and a note of at most 4096 characters.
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

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Commands.RevokeLicense;

[RequiresValidLicense]
public record RevokeLicenseCommand(Guid Id, string? Note) : BaseCommand<Result>;

/// <summary>
/// Signals a repeated revoke as a failed Result carrying this translation key instead of an
/// exception.
/// </summary>
public class LicenseAlreadyRevokedError : ApplicationError
{
	private const string TranslationKey = "application.admin_panel.licenses.commands.revoke_license.license_already_revoked_error";
	public LicenseAlreadyRevokedError() : base(TranslationKey) { }
}

internal class RevokeLicenseCommandHandler : IRequestHandler<RevokeLicenseCommand, Result>
{
	private readonly IApplicationDbContext _context;
	
	public RevokeLicenseCommandHandler(IApplicationDbContext context)
	{
		_context = context;
	}
	
	public async Task<Result> Handle(RevokeLicenseCommand command, CancellationToken cancellationToken)
	{
		// FirstAsync throws when no license has this id.
		var license = await _context.Licenses.FirstAsync(x => x.Id == command.Id, cancellationToken);

		if (license.Status == ELicenseStatus.Revoked)
			return Result.Fail(new LicenseAlreadyRevokedError());
		
		license.Revoke(command.Note);

		await _context.SaveChangesAsync(cancellationToken);
		return Result.Ok();
	}
}

internal class RevokeLicenseCommandValidator : AbstractValidator<RevokeLicenseCommand>
{
	public RevokeLicenseCommandValidator()
	{
		RuleFor(x => x.Id).NotEmpty();
		// A null note passes; WithName replaces the property name in the message with this key.
		RuleFor(x => x.Note).MaximumLength(4096)
			.WithName("common.admin_panel.license.note");
	}
}
