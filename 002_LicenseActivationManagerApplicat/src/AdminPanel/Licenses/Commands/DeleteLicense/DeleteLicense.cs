/*
 * Permanently removes a license by id through a MediatR command, paired with a validator that only
 * rejects an empty id.
 */
using FluentResults;
using FluentValidation;
using MediatR;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Contracts;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Commands.DeleteLicense;

[RequiresValidLicense]
public record DeleteLicenseCommand(Guid Id) : BaseCommand<Result>;

internal class DeleteLicenseCommandHandler : IRequestHandler<DeleteLicenseCommand, Result>
{
	private readonly IApplicationDbContext _context;
	
	public DeleteLicenseCommandHandler(IApplicationDbContext context)
	{
		_context = context;
	}
	
	public async Task<Result> Handle(DeleteLicenseCommand command, CancellationToken cancellationToken)
	{
		// There is no status check, so a license in any status is removed; FirstAsync throws when
		// the id matches no license.
		var license = await _context.Licenses.FirstAsync(x => x.Id == command.Id, cancellationToken);
		_context.Licenses.Remove(license);
		await _context.SaveChangesAsync(cancellationToken);
		return Result.Ok();
	}
}

internal class DeleteLicenseCommandValidator : AbstractValidator<DeleteLicenseCommand>
{
	public DeleteLicenseCommandValidator()
	{
		// NotEmpty on a Guid rejects Guid.Empty.
		RuleFor(x => x.Id).NotEmpty();
	}
}
