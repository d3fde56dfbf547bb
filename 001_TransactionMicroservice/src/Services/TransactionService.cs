/*
 * Runs the transaction lifecycle against the local repository and a remote account service.
 * PendingTransactionAsync checks the account and the amount, then stores a PENDING row.
 * CompleteTransactionAsync moves the money through the account service, then marks the row
 * COMPLETED. CancelTransactionAsync marks the row CANCELLED without touching balances. Balances
 * are only read and changed through the injected HttpClient. Failures are raised as
 * NotFoundException, ValidationException or ApplicationException, which the error middleware turns
 * into 404, 400 or 500.
 */
using Microsoft.Extensions.Logging;
using TransactionMicroservice.DTOs;
using TransactionMicroservice.DTOs.AccountDto;
using TransactionMicroservice.Middleware.DTOs;
using TransactionMicroservice.Model;
using TransactionMicroservice.Model.Enum;
using TransactionMicroservice.Repository;

namespace TransactionMicroservice.Services;

/// <summary>
/// The HttpClient is the typed client registered for this service. It sends relative paths under
/// the configured account service address, with the caller's Authorization header if there was one.
/// </summary>
public class TransactionService(
    ITransactionRepository transactionRepository,
    HttpClient httpClient,
    ILogger<TransactionService> logger)
    : ITransactionService
{
    /// <summary>
    /// Maps each stored row for this user and account to a ViewTransactionDto, keeping the
    /// repository's newest-first order. A null from the repository yields an empty list.
    /// </summary>
    public async Task<IEnumerable<ViewTransactionDto>> GetAllTransactionsByAccountIdAsync(Guid userId, Guid accountId)
    {
        var result = await transactionRepository.GetAllTransactionsByAccountIdAsync(userId, accountId);
        if (result == null)
        {
            return new List<ViewTransactionDto>();
        }
        List<ViewTransactionDto> transactionDtos = new List<ViewTransactionDto>();
        foreach (var t in result)
        {
            ViewTransactionDto transactionDto = new ViewTransactionDto
            {
                TransactionId = t.TransactionId,
                AccountId = t.AccountId,
                UserId = t.UserId,
                TargetAccountId = t.TargetAccountId,
                TransactionType = t.TransactionType,
                Amount = t.Amount,
                TransactionDate = t.TransactionDate,
                TransactionStatus = t.TransactionStatus
            };
            Console.WriteLine($"TransactionRepository: Added {transactionDto.TransactionId} to list!");
            transactionDtos.Add(transactionDto);
        }
        Console.WriteLine($"TransactionRepository: Returning {transactionDtos.Count} transactions to the caller!");
        return transactionDtos;
    }

    /// <summary>
    /// Returns null instead of throwing when no PENDING or WITHHELD transaction matches, because
    /// the repository lookup skips completed and cancelled rows. Callers must treat null as not
    /// found.
    /// </summary>
    public async Task<ViewTransactionDto> GetTransactionByIdAsync(Guid userId, Guid accountId, Guid transactionId)
    {
        Console.WriteLine($"TransactionRepository: Trying to get transaction with transactionId: {transactionId}!");
        var t = await transactionRepository.GetTransactionByAccountIdAsync(userId, accountId, transactionId);
        if (t == null) { 
            return null;
        }
        Console.WriteLine($"TransactionRepository: Got transaction with transactionId: {t.TransactionId}!");
        ViewTransactionDto transactionDto = new ViewTransactionDto
        {
            TransactionId = t.TransactionId,
            AccountId = t.AccountId,
            UserId = t.UserId,
            TargetAccountId = t.TargetAccountId,
            TransactionType = t.TransactionType,
            Amount = t.Amount,
            TransactionDate = t.TransactionDate,
            TransactionStatus = t.TransactionStatus
        };
        Console.WriteLine($"TransactionRepository: Returning {transactionDto.TransactionId} to the caller!");
        return transactionDto;
    }

    /// <summary>
    /// Validates and records a new transaction without moving any money. The account is fetched
    /// through the path that includes userId, so the lookup is scoped to that user.
    /// </summary>
    public async Task<ViewTransactionDto> PendingTransactionAsync(Guid userId, Guid accountId, CreateTransactionDto transactionDto)
    {
        // Get the account via the account service
        Console.WriteLine($"TransactionService: Get Account for User: {userId} with AccountId: {accountId}");
        // GetAccountSummaryAsync already throws on a non-success status. This check covers a
        // response body that deserializes to null.
        AccountDto account = await GetAccountSummaryAsync(userId, accountId);
        if (account == null)
        {
            throw new NotFoundException("Specified Account that belongs to the User could not be found!");
        }
        Console.WriteLine($"TransactionService: Got AccountId: {account.AccountId} with Balance: {account.Balance} for User: {account.UserId}!");

        // CHECK if the transaction is a deposit or withdrawal.
        // Deposit - Need to check if the transaction amount is valid.
        if (transactionDto.TransactionType == TransactionType.DEPOSIT)
        {
            Console.WriteLine($"TransactionService: Creating a deposit for Account: {accountId}!");
            // Any amount above zero passes, for example 0.01. Amounts of 0 or -5 throw
            // ValidationException, which the client receives as 400.
            ValidateDeposit(transactionDto.Amount);
            // TargetAccountId from the request is not copied, so a deposit never carries a target.
            // The date is taken in UTC.
            Transaction transaction = new Transaction
            {
                AccountId = accountId,
                UserId = userId,
                TransactionType = transactionDto.TransactionType,
                Amount = transactionDto.Amount,
                TransactionStatus = TransactionStatus.PENDING,
                TransactionDate = DateTime.UtcNow
            };
            // Null means SaveChangesAsync reported no rows written. It is raised as
            // ApplicationException and answered with 500.
            Transaction newTransaction = await transactionRepository.CreateTransactionAsync(transaction);
            if (newTransaction == null)
            {
                throw new ApplicationException("Unable to save pending transaction to the DB!");
            }
            Console.WriteLine($"TransactionService: Deposit for {account.AccountId} is successfully PENDING! " +
                              $"TransactionId: {newTransaction.TransactionId}");
            ViewTransactionDto viewTransactionDto = new ViewTransactionDto
            {
                TransactionId = newTransaction.TransactionId,
                AccountId = newTransaction.AccountId,
                UserId = newTransaction.UserId,
                TargetAccountId = newTransaction.TargetAccountId,
                TransactionType = newTransaction.TransactionType,
                Amount = newTransaction.Amount,
                TransactionDate = newTransaction.TransactionDate,
                TransactionStatus = newTransaction.TransactionStatus
            };
            Console.WriteLine($"TransactionService: Returning {viewTransactionDto.TransactionId} to the caller!");
            return viewTransactionDto;
        }

        // Withdrawal - Need to check if the transaction amount is within the balance.
        // Check if the Target Account Id is supplied and that account exists as well for funds Transfer.
        if (transactionDto.TransactionType == TransactionType.WITHDRAWAL)
        {
            // Checked against the balance read just now. With a balance of 300, withdrawing 300
            // passes and 300.01 throws.
            ValidateWithdrawal(transactionDto.Amount, account.Balance);

            // If supplied and valid then check to transfer these funds to the other account.
            if (transactionDto.TargetAccountId != null)
            {
                Console.WriteLine($"TransactionService: Check the Target Account the withdrawal is being transferred to!");
                // The target is looked up by account id only, so it need not belong to userId. A
                // failed lookup throws before anything is saved.
                AccountDto targetAccount = await GetAccountSummaryAsync((Guid)transactionDto.TargetAccountId);
                if (targetAccount == null)
                {
                    throw new NotFoundException("Specified Target Account to transfer the funds do not exist!");
                }
                Console.WriteLine($"TransactionService: Valid Target AccountId: {targetAccount.AccountId}!");
            }

            // If the Target Account ID is not supplied or it is, and it is valid then go ahead and withdraw the funds.
            Console.WriteLine($"TransactionServicce: Creating a withdrawal for AccountId: {accountId} for TargetAccountId: {transactionDto.TargetAccountId}!");
            // The type is set to WITHDRAWAL outright. The target id, which may be null, is stored
            // so completion knows where to send the funds.
            Transaction newTransaction = new Transaction
            {
                AccountId = accountId,
                UserId = userId,
                TargetAccountId = transactionDto.TargetAccountId,
                TransactionType = TransactionType.WITHDRAWAL,
                Amount = transactionDto.Amount,
                TransactionDate = DateTime.UtcNow,
                TransactionStatus = TransactionStatus.PENDING
            };
            // Same save check as for deposits: null means no rows were written, which gives a 500.
            Transaction transaction = await transactionRepository.CreateTransactionAsync(newTransaction);
            if (transaction == null)
            {
                throw new ApplicationException("Unable to save the PENDING Withdrawal transaction to the Database!");
            }
            Console.WriteLine($"TransactionService: Withdrawal for {account.AccountId} is successfully PENDING! " +
                              $"TransactionId: {transaction.TransactionId}");
            ViewTransactionDto viewTransactionDto = new ViewTransactionDto
            {
                TransactionId = transaction.TransactionId,
                AccountId = transaction.AccountId,
                UserId = transaction.UserId,
                TargetAccountId = transaction.TargetAccountId,
                TransactionType = transaction.TransactionType,
                Amount = transaction.Amount,
                TransactionDate = transaction.TransactionDate,
                TransactionStatus = transaction.TransactionStatus
            };
            Console.WriteLine($"TransactionService: Returning {viewTransactionDto.TransactionId} to the caller!");
            return viewTransactionDto;
        }
        // Any type other than DEPOSIT or WITHDRAWAL returns null without saving anything.
        return null;
    }

    // When the waiting time frame is passed from pending to completed then update the transaction status.
    public async Task<ViewTransactionDto> CompleteTransactionAsync(Guid userId, Guid accountId, Guid transactionId)
    {
        // Only PENDING or WITHHELD rows are found, so completing the same transaction twice fails
        // the second time with NotFoundException.
        Transaction pendingTransaction = await transactionRepository.GetTransactionByAccountIdAsync(userId, accountId, transactionId);
        if (pendingTransaction == null)
        {
            throw new NotFoundException("Specified Transaction is either already completed or doesn't exist!");
        }
        // A WITHHELD transaction is returned unchanged: no balance call and no status update.
        if (pendingTransaction.TransactionStatus == TransactionStatus.WITHHELD)
        {
            ViewTransactionDto viewTransactionDto = new ViewTransactionDto
            {
                TransactionId = pendingTransaction.TransactionId,
                AccountId = pendingTransaction.AccountId,
                UserId = pendingTransaction.UserId,
                TargetAccountId = pendingTransaction.TargetAccountId,
                TransactionType = pendingTransaction.TransactionType,
                Amount = pendingTransaction.Amount,
                TransactionDate = pendingTransaction.TransactionDate,
                TransactionStatus = pendingTransaction.TransactionStatus
            };
            Console.WriteLine($"TransactionService: Cannot complete withheld Transactions!");
            Console.WriteLine($"TransactionService: Returning {viewTransactionDto.TransactionId} to the caller!");
            return viewTransactionDto;
        }
        // The account is read again so the balance calls use its ids. A non-success status throws
        // before any money moves.
        AccountDto account = await GetAccountSummaryAsync(userId, accountId);
        // Deposits increase the source account. Withdrawals decrease it and, for a transfer,
        // increase the target by the same amount. Any other type skips both calls but is still
        // marked COMPLETED.
        if (pendingTransaction.TransactionType == TransactionType.DEPOSIT)
        {
            await DepositCompleteAsync(account.AccountId, account.UserId, pendingTransaction.Amount);
        }
        else if (pendingTransaction.TransactionType == TransactionType.WITHDRAWAL)
        {
            AccountDto targetAccount = null;
            if (pendingTransaction.TargetAccountId != null)
            {
                // The target is checked again at completion, and a failure throws before the
                // source balance is touched.
                targetAccount = await GetAccountSummaryAsync((Guid)pendingTransaction.TargetAccountId);
                if (targetAccount == null)
                {
                    throw new NotFoundException("Specified Target Account to transfer the funds do not exist anymore!");
                }
            }
            await WithdrawalCompleteAsync(account.AccountId, account.UserId, pendingTransaction.Amount, targetAccount);
        }
        // The status changes only after the balance calls have returned, so a refusal from the
        // account service leaves the row PENDING.
        pendingTransaction.TransactionStatus = TransactionStatus.COMPLETED;
        Transaction updatedTransaction = await transactionRepository.UpdateTransactionAsync(pendingTransaction);
        if (updatedTransaction == null)
        {
            throw new ApplicationException("Unable to update PENDING Transaction into COMPLETED!");
        }
        Console.WriteLine($"TransactionRepository: Pending to Complete Transaction Successful! " +
                          $"TransactionId: {updatedTransaction.TransactionId}");
        ViewTransactionDto transactionDto = new ViewTransactionDto
        {
            TransactionId = updatedTransaction.TransactionId,
            AccountId = updatedTransaction.AccountId,
            UserId = updatedTransaction.UserId,
            TargetAccountId = updatedTransaction.TargetAccountId,
            TransactionType = updatedTransaction.TransactionType,
            Amount = updatedTransaction.Amount,
            TransactionDate = updatedTransaction.TransactionDate,
            TransactionStatus = updatedTransaction.TransactionStatus
        };
        Console.WriteLine($"TransactionService: Returning {transactionDto.TransactionId} to the caller!");
        return transactionDto;
    }

    /// <summary>
    /// Cancels a PENDING or WITHHELD transaction by changing its status only. No balance call is
    /// made, because money moves only at completion.
    /// </summary>
    public async Task<ViewTransactionDto> CancelTransactionAsync(Guid userId, Guid accountId, Guid transactionId)
    {
        // Throw an error if the record is not found.
        Transaction pendingTransaction = await transactionRepository.GetTransactionByAccountIdAsync(userId, accountId, transactionId);
        if (pendingTransaction == null)
        {
            throw new NotFoundException("Specified Transaction is either already completed or doesn't exist!");
        }
        // WITHHELD rows can be cancelled here, whereas completion returns them unchanged.
        pendingTransaction.TransactionStatus = TransactionStatus.CANCELLED;
        Transaction updatedTransaction = await transactionRepository.UpdateTransactionAsync(pendingTransaction);
        if (updatedTransaction == null)
        {
            throw new ApplicationException("Unable to update PENDING Transaction into CANCELLED!");
        }
        Console.WriteLine($"TransactionRepository: Pending Transaction is CANCELLED Successfully! " +
                          $"TransactionId: {updatedTransaction.TransactionId}");
        ViewTransactionDto transactionDto = new ViewTransactionDto
        {
            TransactionId = updatedTransaction.TransactionId,
            AccountId = updatedTransaction.AccountId,
            UserId = updatedTransaction.UserId,
            TargetAccountId = updatedTransaction.TargetAccountId,
            TransactionType = updatedTransaction.TransactionType,
            Amount = updatedTransaction.Amount,
            TransactionDate = updatedTransaction.TransactionDate,
            TransactionStatus = updatedTransaction.TransactionStatus
        };
        Console.WriteLine($"TransactionService: Returning {transactionDto.TransactionId} to the caller!");
        return transactionDto;
    }

    // HELPER FUNCTIONS
    private void ValidateDeposit(decimal amount)
    {
        // Zero counts as invalid: 0 throws and 0.01 passes.
        if (amount <= 0)
        {
            throw new ValidationException("Amount to be deposited should be greater than 0!");
        }
    }

    private void ValidateWithdrawal(decimal amountToBeWithdrawn, decimal amountInAccount)
    {
        // The checks run in order, so with an amount of 0 and a balance of 0 the error is about
        // the sign, not the balance.
        if (amountToBeWithdrawn <= 0)
        {
            throw new ValidationException("Amount to be withdrawn should be greater than 0!");
        }
        // Equal amounts pass: withdrawing 300 from a balance of 300 is allowed and leaves 0.
        if (amountToBeWithdrawn > amountInAccount)
        {
            throw new ValidationException("Amount to be withdrawn exceeds the amount in Account!");
        }
    }

    /// <summary>
    /// User-scoped account lookup: for user U and account A it requests api/users/U/accounts/A. Any
    /// non-success status, 500 included, throws NotFoundException and reaches the client as 404.
    /// Newtonsoft ignores the JsonPropertyName attributes on AccountDto but matches names
    /// regardless of case, so accountId still fills AccountId.
    /// </summary>
    private async Task<AccountDto> GetAccountSummaryAsync(Guid userId, Guid accountId)
    {
        var response = await httpClient.GetAsync($"api/users/{userId}/accounts/{accountId}");
        if (response.IsSuccessStatusCode)
        {
            var content = await response.Content.ReadAsStringAsync();
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AccountDto>(content);
        }
        throw new NotFoundException(
            $"Failed to retrieve account balance. Status code: {response.StatusCode}");
    }
    
    /// <summary>
    /// Same as the user-scoped lookup, but it addresses the account by id alone through
    /// api/accounts/{accountId}. It is used for transfer targets.
    /// </summary>
    private async Task<AccountDto> GetAccountSummaryAsync(Guid accountId)
    {
        var response = await httpClient.GetAsync($"api/accounts/{accountId}");
        if (response.IsSuccessStatusCode)
        {
            var content = await response.Content.ReadAsStringAsync();
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AccountDto>(content);
        }

        throw new NotFoundException(
            $"Failed to retrieve account balance. Status code: {response.StatusCode}");
    }
    
    // Helper func to complete the PENDING deposit.
    private async Task DepositCompleteAsync(Guid accountId, Guid userId, decimal amount) {
        Console.WriteLine($"TransactionService: Calling Accounts Microservice to Increase the AMOUNT in SourceAccount with Account Id {accountId}");
        var accountServiceUrl = "api/users";
        // For user U and account A this builds api/users/U/accounts/A/increase-balance.
        var url = $"{accountServiceUrl}/{userId}/accounts/{accountId}/increase-balance";
        Console.WriteLine($"TransactionService: Url to call Accounts Microservice: {url}");
        // The amount is posted as a bare JSON number: 500 is sent as the body 500.
        var response = await httpClient.PostAsJsonAsync(url, amount);
        if (response.IsSuccessStatusCode) {
            Console.WriteLine($"TransactionService: Deposit into Source Account: {accountId} is Successful!");
            // The reply is read with the System.Text.Json web defaults, which honour the
            // JsonPropertyName attributes.
            var account = await response.Content.ReadFromJsonAsync<AccountDto>();
            Console.WriteLine($"TransactionService: Source Account balance after deposit: {account.Balance}");
        } else {
            Console.WriteLine($"TransactionService: Error occurred while calling Account Service API. Status code: {response.StatusCode}");
            // A refusal throws ValidationException, so the caller stops before marking the
            // transaction COMPLETED. The client sees 400.
            throw new ValidationException($"Account Service refused the balance change. Status code: {response.StatusCode}");
        }
    }

    // Helper func to complete the PENDING withdrawal. Withdraw from the Source Account and Deposit into the Target Account.
    private async Task WithdrawalCompleteAsync(Guid sourceAccountId, Guid sourceUserId, decimal amount, AccountDto? targetAccount) {
        Console.WriteLine($"TransactionService: Calling Accounts Microservice to Decrease the AMOUNT in SourceAccount with Account Id {sourceAccountId}");
        var accountServiceUrl = "api/users";
        var url = $"{accountServiceUrl}/{sourceUserId}/accounts/{sourceAccountId}/decrease-balance";
        Console.WriteLine($"TransactionService: Url to call Accounts Microservice: {url}");
        // The source is decreased first. If that is refused, the method throws and nothing is sent
        // to the target.
        var response = await httpClient.PostAsJsonAsync(url, amount);
        if (response.IsSuccessStatusCode) {
            Console.WriteLine($"TransactionService: Withdrawal from Source Account: {sourceAccountId} is Successful!");
            var account = await response.Content.ReadFromJsonAsync<AccountDto>();
            Console.WriteLine($"TransactionService: Source Account balance after withdrawal: {account.Balance}");
        } else {
            Console.WriteLine($"TransactionService: Error occurred while calling Account Service API. Status code: {response.StatusCode}");
            throw new ValidationException($"Account Service refused the balance change. Status code: {response.StatusCode}");
        }
        // Runs only for transfers, after the source decrease has succeeded, with the same amount.
        if (targetAccount != null) {
            Console.WriteLine($"TransactionService: Calling Accounts Microservice to Increase the AMOUNT in targetAccount with Account Id {targetAccount.AccountId}");
            accountServiceUrl = "api/users";
            url = $"{accountServiceUrl}/{targetAccount.UserId}/accounts/{targetAccount.AccountId}/increase-balance";
            Console.WriteLine($"TransactionService: Url to call Accounts Microservice: {url}");
            response = await httpClient.PostAsJsonAsync(url, amount);
            if (response.IsSuccessStatusCode) {
                Console.WriteLine($"TransactionService: Withdrawal complete and funds transferred to Target Account: {targetAccount.AccountId} is Successful!");
                var account = await response.Content.ReadFromJsonAsync<AccountDto>();
                Console.WriteLine($"TransactionService: Target Account balance after withdrawal: {account.Balance}");
            } else {
                // A refused target increase is only logged, not thrown, so
                // CompleteTransactionAsync still marks the transaction COMPLETED.
                Console.WriteLine($"TransactionService: Error occurred while calling Account Service API. Status code: {response.StatusCode}");
            }
        }
    }
}
