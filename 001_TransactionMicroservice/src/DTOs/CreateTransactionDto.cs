/*
 * Request body for starting a transaction. TargetAccountId is read only for withdrawals that
 * transfer funds.
 */
using TransactionMicroservice.Model.Enum;
namespace TransactionMicroservice.DTOs;

public class CreateTransactionDto
{
    public TransactionType TransactionType { get; set; }

    public decimal Amount { get; set; }
    
    public Guid? TargetAccountId { get; set; }
}
