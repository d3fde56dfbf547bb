/*
 * Implements IAccountService with five async operations. Each takes a user id, plus an account id
 * when it works on a single account. They return view DTOs, a sequence of them, or a bool for
 * deletion. As written, each body returns null, or false from DeleteAccountAsync, without touching
 * the repository or configuration.
 */
using AccountMicroservice.DTOs;
using AccountMicroservice.Exceptions;
using AccountMicroservice.Exceptions.Exceptions;
using AccountMicroservice.Model;
using AccountMicroservice.Model.Enum;
using AccountMicroservice.Repository;
using Microsoft.Extensions.Configuration;

namespace AccountMicroservice.Services;

public class AccountService : IAccountService
{
    public async Task<IEnumerable<ViewAccountDto>> GetAllAccountsByUserIdAsync(Guid userId)
    {
        return null;
    }

    public async Task<ViewAccountDto> GetAccountByUserIdAsync(Guid userId, Guid accountId)
    {
        return null;
    }

    public async Task<ViewAccountDto> CreateAccountAsync(Guid userId, CreateAccountDto accountDto)
    {
        return null;
    }

    public async Task<ViewAccountDto> UpdateAccountAsync(Guid userId, Guid accountId, UpdateAccountDto accountDto)
    {
        return null;
    }

    public async Task<bool> DeleteAccountAsync(Guid userId, Guid accountId)
    {
        return false;
    }
}
