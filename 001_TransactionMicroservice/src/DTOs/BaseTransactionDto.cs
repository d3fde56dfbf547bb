/*
 * Holds the fields every transaction view shares: type, amount, date and status.
 * ViewTransactionDto inherits them.
 */
using TransactionMicroservice.Model.Enum;

namespace TransactionMicroservice.DTOs;

public class BaseTransactionDto
{
    public TransactionType TransactionType { get; set; }

    public decimal Amount { get; set; }

    public DateTime TransactionDate { get; set; }

    public TransactionStatus TransactionStatus { get; set; }
}
