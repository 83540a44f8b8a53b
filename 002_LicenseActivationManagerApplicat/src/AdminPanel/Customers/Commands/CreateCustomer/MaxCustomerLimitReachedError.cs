/*
 * An application error for a full customer quota. It carries the current count and the license cap
 * as named parameters next to its translation key.
 */
using FluentResults;

using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.AdminPanel.Customers.Commands.CreateCustomer;

public class MaxCustomerLimitReachedError
    : ApplicationError
{
    const string TranslationKey = "application.admin_panel" +
        ".customers.commands.create_customer.max_customer_limit_reached_error";

    public MaxCustomerLimitReachedError(int currentCount, int maxCount)
        : base(
            TranslationKey,
            new()
            {
                { "currentCount", currentCount },
                { "maxCount", maxCount }
            })
    { }
}
