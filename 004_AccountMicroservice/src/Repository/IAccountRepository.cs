/*
 * Declares the storage contract for Account entities. Reads are scoped by owning user ID, and
 * single lookups may yield null; one lookup takes the account ID alone. Deletion takes only an account ID, with no user ID to scope it.
 */
using AccountMicroservice.Model;
using AccountMicroservice.Model.Enum;

namespace AccountMicroservice.Repository;

public interface IAccountRepository
{
    Task<List<Account>> GetAllAccountsByUserIdAsync(Guid userId);

    Task<Account?> GetAccountByUserIdAsync(Guid userId, Guid accountId);

    Task<Account?> GetAccountByIdAsync(Guid accountId);

    Task<Account?> GetUserAccountByTypeAsync(Guid userId, AccountType type);

    Task<Account> CreateAccountAsync(Account account);

    Task<Account> UpdateAccountAsync(Account account);

    Task<bool> DeleteAccountAsync(Guid accountId);
}
