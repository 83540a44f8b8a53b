/*
 * Contract for converting an Account domain entity into an AccountDto.
 */
using LicenseActivationManager.Domain;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Mapper;

internal interface IAccountMapper
{

    AccountDto ToDto(Account account);
    
}
