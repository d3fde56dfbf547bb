/*
 * Declares the account service contract, keyed in every method by the owning user's ID, with
 * single-account calls also taking an account ID. Reads, creation and updates return view DTOs,
 * while deletion returns a bool.
 */
using AccountMicroservice.Model.Enum;

namespace AccountMicroservice.Services;

public interface IAccountService
{
    Task<IEnumerable<AccountMicroservice.DTOs.ViewAccountDto>> GetAllAccountsByUserIdAsync(Guid userId);
    Task<AccountMicroservice.DTOs.ViewAccountDto> GetAccountByUserIdAsync(Guid userId, Guid accountId);
    Task<AccountMicroservice.DTOs.ViewAccountDto> CreateAccountAsync(Guid userId, AccountMicroservice.DTOs.CreateAccountDto accountDto);
    Task<AccountMicroservice.DTOs.ViewAccountDto> UpdateAccountAsync(Guid userId, Guid accountId, AccountMicroservice.DTOs.UpdateAccountDto accountDto);
    Task<bool> DeleteAccountAsync(Guid userId, Guid accountId);
}
