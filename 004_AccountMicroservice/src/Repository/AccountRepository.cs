/*
 * Data access for Account entities behind IAccountRepository. It lists accounts by user, fetches
 * one by user and account id or by user and account type, and creates, updates and deletes
 * accounts. Create and update take and return a whole entity, while delete and the lookup by
 * account id alone need only the account id.
 */
using AccountMicroservice.Data;
using AccountMicroservice.Exceptions;
using AccountMicroservice.Exceptions.Exceptions;
using AccountMicroservice.Model;
using AccountMicroservice.Model.Enum;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace AccountMicroservice.Repository;

public class AccountRepository(AccountMicroserviceDbContext context) : IAccountRepository
{
    public async Task<List<Account>> GetAllAccountsByUserIdAsync(Guid userId)
    {
       return await context.Accounts.Where(a => a.UserId == userId).ToListAsync();
    }

    public async Task<Account> GetAccountByUserIdAsync(Guid userId, Guid accountId)
    {
        return await context.Accounts.SingleOrDefaultAsync(a => a.UserId == userId && a.AccountId == accountId);
    }

    public async Task<Account> GetAccountByIdAsync(Guid accountId)
    {
        return await context.Accounts.FindAsync(accountId);
    }
    
    public async Task<Account> GetUserAccountByTypeAsync(Guid userId, AccountType type)
    {
       return await context.Accounts.FirstOrDefaultAsync(a => a.UserId == userId && a.AccountType == type);
    }

    public async Task<Account> CreateAccountAsync(Account account)
    {
        context.Accounts.Add(account);
        await context.SaveChangesAsync();
        return account;
    }

    public async Task<Account> UpdateAccountAsync(Account account)
    {
        context.Accounts.Update(account);
        await context.SaveChangesAsync();
        return account;
    }

    public async Task<bool> DeleteAccountAsync(Guid accountId)
    {
       var account = await context.Accounts.FindAsync(accountId);
       if (account == null)
       {
           return false;
       }
       context.Accounts.Remove(account);
       return await context.SaveChangesAsync() > 0;
    }
}
