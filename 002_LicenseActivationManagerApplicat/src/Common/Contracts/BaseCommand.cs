/*
 * Base MediatR request records for commands, one without a result type and one with.
 */
using MediatR;

namespace LicenseActivationManager.Application.Common.Contracts;

public abstract record BaseCommand : IRequest;

public abstract record BaseCommand<TResult> : IRequest<TResult>;
