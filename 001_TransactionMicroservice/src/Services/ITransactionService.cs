/*
 * Defines the operations the controller calls, one per endpoint, working on DTOs rather than
 * entities. Every method takes the user and account ids from the route.
 */
using TransactionMicroservice.DTOs;
namespace TransactionMicroservice.Services
{
    public interface ITransactionService
    {
        Task<IEnumerable<ViewTransactionDto>> GetAllTransactionsByAccountIdAsync(Guid userId, Guid accountId);
        Task<ViewTransactionDto> GetTransactionByIdAsync(Guid userId, Guid accountId, Guid transactionId);
        /// <summary>
        /// Takes the request DTO and returns the created transaction as a view.
        /// </summary>
        Task<ViewTransactionDto> PendingTransactionAsync(Guid userId, Guid accountId, CreateTransactionDto transactionDto);
        Task<ViewTransactionDto> CompleteTransactionAsync(Guid userId, Guid accountId, Guid transactionId);
        Task<ViewTransactionDto> CancelTransactionAsync(Guid userId, Guid accountId, Guid transactionId);
    }
}
