/*
 * Persisted loan record; its attributes map each property to a snake_case column in the Loans
 * table, as reproduced by the migrations.
 */
using LoanMicroservice.Model.Enum;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LoanMicroservice.Model
{
    [Table("Loans")]
    public class Loan
    {
        /// <summary>
        /// The key is generated on add, so callers of CreateLoanAsync read the new id from the
        /// returned entity.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("loan_id")]
        public Guid LoanId { get; set; }

        [Column("user_id")]
        public Guid UserId { get; set; }

        [Required]
        [Column("amount", TypeName = "decimal(18, 2)")]
        public decimal Amount { get; set; }

        [Required]
        [Column("loan_type")]
        [EnumDataType(typeof(LoanType))]
        public LoanType LoanType { get; set; }

        [Required]
        [Column("application_date", TypeName = "timestamp with time zone")]
        public DateTime ApplicationDate { get; set; }

        /// <summary>
        /// Stays null until an admin approves the loan.
        /// </summary>
        [Column("approval_date", TypeName = "timestamp with time zone")]
        public DateTime? ApprovalDate { get; set; }

        /// <summary>
        /// Not marked Required, but as a non-nullable enum it always has a value to store.
        /// </summary>
        [Column("loan_status")]
        [EnumDataType(typeof(LoanStatus))]
        public LoanStatus LoanStatus { get; set; }
    }
}
