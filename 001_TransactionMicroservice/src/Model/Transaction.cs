/*
 * Entity stored as one row of Transactions. Its attributes map each property to a snake_case
 * column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using TransactionMicroservice.Model.Enum;

namespace TransactionMicroservice.Model;

[Table("Transactions")]
public class Transaction
{
    /// <summary>
    /// Marked as database-generated, so callers creating a transaction leave TransactionId empty
    /// and read it back after saving.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    [Column("transaction_id")]
    public Guid TransactionId { get; set; }

    [Column("account_id")]
    public Guid AccountId { get; set; }
    
    [Column("user_id")]
    public Guid UserId { get; set; }

    /// <summary>
    /// Null unless a withdrawal transfers to another account.
    /// </summary>
    [Column("target_account_id")]
    public Guid? TargetAccountId { get; set; }

    [Required]
    [Column("transaction_type")]
    [EnumDataType(typeof(TransactionType))]
    public TransactionType TransactionType { get; set; }

    /// <summary>
    /// Stored with two decimal places.
    /// </summary>
    [Required] 
    [Column("amount", TypeName = "decimal(18, 2)")]
    public decimal Amount { get; set; }

    [Required]
    [Column("transaction_date", TypeName = "timestamp with time zone")]
    public DateTime TransactionDate { get; set; }

    [Required]
    [Column("transaction_status")]
    [EnumDataType(typeof(TransactionStatus))]
    public TransactionStatus TransactionStatus { get; set; }
}
