/*
 * Data access for Account entities behind IAccountRepository. It lists accounts by user, fetches
 * one by user and account id or by user and account type, and creates, updates and deletes
 * accounts. Create and update take and return a whole entity, while delete needs only the account
 * id.
 */
using AccountMicroservice.Exceptions;
using AccountMicroservice.Exceptions.Exceptions;
using AccountMicroservice.Model;
using AccountMicroservice.Model.Enum;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace AccountMicroservice.Repository;

public class AccountRepository : IAccountRepository
{
    public async Task<List<Account>> GetAllAccountsByUserIdAsync(Guid userId)
    {
       return null;
    }

    public async Task<Account> GetAccountByUserIdAsync(Guid userId, Guid accountId)
    {
        return null;
    }
    
    public async Task<Account> GetUserAccountByTypeAsync(Guid userId, AccountType type)
    {
       return null;
    }

    public async Task<Account> CreateAccountAsync(Account account)
    {
        return null;
    }

    public async Task<Account> UpdateAccountAsync(Account account)
    {
        return null;
    }

    public async Task<bool> DeleteAccountAsync(Guid accountId)
    {
       return false;
    }
}
