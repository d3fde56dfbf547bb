/*
 * Entity mapped by attributes to an Accounts table with snake_case column names, marking the key,
 * the required columns, the balance precision and the timestamp type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using AccountMicroservice.Model.Enum;

namespace AccountMicroservice.Model;

[Table("Accounts")]
public class Account
{
    /// <summary>
    /// The key is marked as generated on insert, so code never assigns it; the value is produced
    /// when the entity is added, and EF sets it when reading.
    /// </summary>
    [Key]
    [Column("account_id")]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public Guid AccountId { get; set; }

    [Column("user_id")]
    public Guid UserId { get; set; }

    [Required]
    [Column("account_type")]
    [EnumDataType(typeof(AccountType))]
    public AccountType AccountType { get; set; }
    
    [Required]
    [Column("balance", TypeName="decimal(18, 2)")]
    public decimal Balance { get; set; }

    [Required]
    [Column("created_at", TypeName = "timestamp with time zone")]
    public DateTime CreatedAt { get; set; }
}
