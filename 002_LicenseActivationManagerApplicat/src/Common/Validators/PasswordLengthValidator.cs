/*
 * Adds an async FluentValidation rule that reads the minimum and maximum password length from the
 * first settings row on each validation and fails when the length falls outside that inclusive
 * range.
 */
using FluentValidation;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.Common.Validators;

internal static class PasswordLengthValidator
{
    public static IRuleBuilderOptions<T, string> ValidPasswordLength<T>(this IRuleBuilderOptions<T, string> ruleBuilder, IApplicationDbContext context)
    {
        ruleBuilder.CustomAsync(async (password, validationContext, cancellationToken) =>
        {
            // FirstAsync throws when the settings table is empty, so validation ends in an
            // exception rather than a rule failure.
            var passwordLength = await context.Settings.Select(x => new { x.MinPasswordLength, x.MaxPasswordLength }).FirstAsync(cancellationToken);
            // Both bounds are inclusive: with limits 8 and 64, lengths 8 and 64 pass while 7 and
            // 65 fail.
            if (password.Length < passwordLength.MinPasswordLength || password.Length > passwordLength.MaxPasswordLength)
            {
                validationContext.AddFailure(new FluentValidation.Results.ValidationFailure
                {
                    PropertyName = validationContext.PropertyPath,
                    ErrorCode = nameof(PasswordLengthValidator),
                    FormattedMessagePlaceholderValues = new Dictionary<string, object>
                    {
                        ["PropertyName"] = validationContext.DisplayName,
                        ["MinPasswordLength"] = passwordLength.MinPasswordLength,
                        ["MaxPasswordLength"] = passwordLength.MaxPasswordLength
                    }
                });
            }
        });
        return ruleBuilder;
    }
}
