/*
 * Declares the storage contract for transaction entities, with lookups scoped by user and account
 * ids. Single lookups are typed to allow null, while create and update return the entity itself.
 */
using TransactionMicroservice.Model;
using TransactionMicroservice.Model.Enum;

namespace TransactionMicroservice.Repository
{
    public interface ITransactionRepository
    {
        Task<List<Transaction>> GetAllTransactionsByAccountIdAsync(Guid userId, Guid accountId);
        Task<Transaction?> GetTransactionByAccountIdAsync(Guid userId, Guid accountId, Guid transactionId);
        /// <summary>
        /// Yields at most one transaction, even though an account may hold several of the same
        /// type.
        /// </summary>
        Task<Transaction?> GetTransactionByTypeAsync(Guid userId, Guid accountId, TransactionType type);
        Task<Transaction> CreateTransactionAsync(Transaction transaction);
        Task<Transaction> UpdateTransactionAsync(Transaction transaction);
        /// <summary>
        /// Takes only the transaction id, with no user or account scope, and reports the outcome as
        /// a bool.
        /// </summary>
        Task<bool> DeleteTransactionAsync(Guid transactionId);

    }
}
