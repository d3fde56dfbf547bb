/*
 * Request body carrying only an optional new transaction status.
 */
using TransactionMicroservice.Model.Enum;

namespace TransactionMicroservice.DTOs;

public class UpdateTransactionDto
{
    public TransactionStatus? TransactionStatus { get; set; }
}
