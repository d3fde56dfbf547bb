/*
 * Response shape of a transaction: the shared base fields plus the transaction, owner and account
 * ids.
 */
namespace TransactionMicroservice.DTOs;

public class ViewTransactionDto : BaseTransactionDto
{
    public Guid TransactionId { get; set; }
    
    public Guid AccountId { get; set; }

    public Guid UserId { get; set; }

    public Guid? TargetAccountId { get; set; }
}
