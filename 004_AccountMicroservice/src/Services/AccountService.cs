/*
 * Implements IAccountService with five async operations. Each takes a user id, plus an account id
 * when it works on a single account. They return view DTOs, a sequence of them, or a bool for
 * deletion. An account that is not found raises NotFoundException; a balance may not fall below
 * zero. The lookup by account id alone and the balance changes serve the Transaction service.
 */
using AccountMicroservice.DTOs;
using AccountMicroservice.Exceptions;
using AccountMicroservice.Exceptions.Exceptions;
using AccountMicroservice.Model;
using AccountMicroservice.Model.Enum;
using AccountMicroservice.Repository;
using Microsoft.Extensions.Configuration;

namespace AccountMicroservice.Services;

public class AccountService(IAccountRepository accountRepository) : IAccountService
{
    public async Task<IEnumerable<ViewAccountDto>> GetAllAccountsByUserIdAsync(Guid userId)
    {
        var accounts = await accountRepository.GetAllAccountsByUserIdAsync(userId);
        return accounts.Select(ToViewAccountDto).ToList();
    }

    public async Task<ViewAccountDto> GetAccountByUserIdAsync(Guid userId, Guid accountId)
    {
        return ToViewAccountDto(await FindAccountAsync(userId, accountId));
    }

    public async Task<ViewAccountDto> GetAccountByIdAsync(Guid accountId)
    {
        var account = await accountRepository.GetAccountByIdAsync(accountId)
            ?? throw new NotFoundException($"Account {accountId} was not found.");
        return ToViewAccountDto(account);
    }

    public async Task<ViewAccountDto> CreateAccountAsync(Guid userId, CreateAccountDto accountDto)
    {
        var account = new Account
        {
            UserId = userId,
            AccountType = accountDto.AccountType,
            Balance = accountDto.Balance,
            CreatedAt = DateTime.UtcNow
        };
        return ToViewAccountDto(await accountRepository.CreateAccountAsync(account));
    }

    public async Task<ViewAccountDto> UpdateAccountAsync(Guid userId, Guid accountId, UpdateAccountDto accountDto)
    {
        var account = await FindAccountAsync(userId, accountId);
        account.AccountType = accountDto.AccountType ?? account.AccountType;
        account.Balance = accountDto.Balance ?? account.Balance;
        return ToViewAccountDto(await accountRepository.UpdateAccountAsync(account));
    }

    public async Task<bool> DeleteAccountAsync(Guid userId, Guid accountId)
    {
        var account = await FindAccountAsync(userId, accountId);
        return await accountRepository.DeleteAccountAsync(account.AccountId);
    }

    public async Task<ViewAccountDto> ChangeBalanceAsync(Guid userId, Guid accountId, decimal amount)
    {
        var account = await FindAccountAsync(userId, accountId);
        if (account.Balance + amount < 0)
        {
            throw new ValidationException("The balance of the account is too low.");
        }
        account.Balance += amount;
        return ToViewAccountDto(await accountRepository.UpdateAccountAsync(account));
    }

    private async Task<Account> FindAccountAsync(Guid userId, Guid accountId)
    {
        return await accountRepository.GetAccountByUserIdAsync(userId, accountId)
            ?? throw new NotFoundException($"Account {accountId} of user {userId} was not found.");
    }

    private static ViewAccountDto ToViewAccountDto(Account account)
    {
        return new ViewAccountDto(account.AccountType, account.Balance, account.CreatedAt, account.AccountId, account.UserId);
    }
}
