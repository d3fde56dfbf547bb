/*
 * EF Core data access for transactions, used by TransactionService through the scoped DbContext.
 * The three query methods filter by both user and account, so a caller sees only rows of that
 * pair. Writes save at once and return the entity, or null or false when nothing was written.
 * Progress goes to the console.
 */
using Microsoft.EntityFrameworkCore;
using TransactionMicroservice.Data;
using TransactionMicroservice.Model;
using TransactionMicroservice.Model.Enum;

namespace TransactionMicroservice.Repository;

public class TransactionRepository(TransactionMicroserviceDbContext context) : ITransactionRepository
{
    /// <summary>
    /// Results are sorted newest first by TransactionDate. With no match, ToListAsync returns an
    /// empty list, and the count is logged as 0.
    /// </summary>
    public async Task<List<Transaction>> GetAllTransactionsByAccountIdAsync(Guid userId, Guid accountId)
    {
        var transactions = await context.Transactions
            .Where(t => t.AccountId == accountId && t.UserId == userId)
            .OrderByDescending(t => t.TransactionDate)
            .ToListAsync();

        if (transactions != null)
        {
            Console.WriteLine($"TransactionRepository: Retrieved {transactions.Count} transactions for AccountId: {accountId}.");
            return transactions;
        }
        Console.WriteLine($"TransactionRepository: No transactions found for AccountId: {accountId}.");
        
        return null;
    }

    /// <summary>
    /// Finds a transaction only while it is PENDING or WITHHELD. Completed or cancelled ones come
    /// back as null, which the service reports as "already completed or doesn't exist".
    /// TransactionId is the key, so SingleOrDefaultAsync sees at most one row.
    /// </summary>
    public async Task<Transaction> GetTransactionByAccountIdAsync(Guid userId, Guid accountId, Guid transactionId)
    {
        Transaction transaction = await context.Transactions
            .Where(t => t.AccountId == accountId && t.UserId == userId && t.TransactionId == transactionId)
            .Where(t => t.TransactionStatus == TransactionStatus.PENDING || t.TransactionStatus == TransactionStatus.WITHHELD)
            .SingleOrDefaultAsync();

        if (transaction != null)
        {
            Console.WriteLine($"TransactionRepository: Retrieved transaction with ID: {transactionId}");
            return transaction;
        }
        Console.WriteLine($"TransactionRepository: No transactions found for AccountId: {accountId}.");
        
        return null;
    }

    /// <summary>
    /// Returns the first match of the given type with no ordering, so when there are several
    /// matches the database decides which one comes back.
    /// </summary>
    public async Task<Transaction> GetTransactionByTypeAsync(Guid userId, Guid accountId, TransactionType type)
    {
        var transaction = await context.Transactions
            .Where(t => t.AccountId == accountId && t.UserId == userId && t.TransactionType == type)
            .FirstOrDefaultAsync();

        if (transaction != null)
        {
            Console.WriteLine($"TransactionRepository: Retrieved transaction with ID: {transaction.TransactionId}");
            return transaction;
        }
        Console.WriteLine($"TransactionRepository: No transactions found for AccountId: {accountId}.");
        
        return null;
    }

    /// <summary>
    /// SaveChangesAsync returns the number of rows written, and a database error throws rather than
    /// returning 0. On success the same entity is returned, now holding its generated
    /// TransactionId.
    /// </summary>
    public async Task<Transaction> CreateTransactionAsync(Transaction transaction)
    {
        context.Transactions.Add(transaction);
        var changes = await context.SaveChangesAsync();
        
        if (changes > 0)
        {
            Console.WriteLine($"TransactionRepository: Created Transaction with ID: {transaction.TransactionId}");
            return transaction;
        }
        return null;
    }

    public async Task<Transaction> UpdateTransactionAsync(Transaction transaction)
    {
        // Update marks every property as modified, so all columns are written, not just the
        // status.
        context.Transactions.Update(transaction);
        var changes = await context.SaveChangesAsync();
        
        if (changes > 0)
        {
            Console.WriteLine($"TransactionRepository: Updated transaction with ID: {transaction.TransactionId}");
            return transaction;
        }
        Console.WriteLine($"TransactionRepository: Unable to update Transaction. No changes were made!");
        return null;
    }

    public async Task<bool> DeleteTransactionAsync(Guid transactionId)
    {
        // FindAsync looks among the entities this context already tracks before it queries the
        // database.
        var transaction = await context.Transactions.FindAsync(transactionId);
        if (transaction != null)
        {
            context.Transactions.Remove(transaction);
            var changes = await context.SaveChangesAsync();
            
            if (changes > 0)
            {
                Console.WriteLine($"TransactionRepository: Deleted transaction with ID: {transactionId}");
                return true;
            }
            Console.WriteLine($"TransactionRepository: Unable to delete Transaction. No changes were made!");
            return false;
        }
        // Both an unknown id and a save that changed nothing return false.
        Console.WriteLine($"TransactionRepository: Transaction with ID: {transactionId} not found for deletion.");
        
        return false;
    }
}
