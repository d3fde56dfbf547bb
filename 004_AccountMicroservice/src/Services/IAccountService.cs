/*
 * Declares the account service contract, keyed in every method by the owning user's ID, with
 * single-account calls also taking an account ID. Reads, creation and updates return view DTOs,
 * while deletion returns a bool.
 */
using AccountMicroservice.DTOs;

namespace AccountMicroservice.Services;

public interface IAccountService
{
    Task<IEnumerable<ViewAccountDto>> GetAllAccountsByUserIdAsync(Guid userId);
    Task<ViewAccountDto> GetAccountByUserIdAsync(Guid userId, Guid accountId);
    Task<ViewAccountDto> CreateAccountAsync(Guid userId, CreateAccountDto accountDto);
    Task<ViewAccountDto> UpdateAccountAsync(Guid userId, Guid accountId, UpdateAccountDto accountDto);
    Task<bool> DeleteAccountAsync(Guid userId, Guid accountId);
}
