/*
 * Base MediatR request records for queries, one without a result type and one with.
 */
using MediatR;

namespace LicenseActivationManager.Application.Common.Contracts;

public abstract record BaseQuery : IRequest;
public abstract record BaseQuery<TResult> : IRequest<TResult>;
