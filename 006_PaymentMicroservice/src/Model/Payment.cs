/*
 * The stored payment, mapped to the Payments table with snake_case column names; PaymentId is the
 * key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using PaymentMicroservice.Model.Enum;

namespace PaymentMicroservice.Model
{
    [Table("Payments")]
    public class Payment
    {
        [Key]
        [Column("payment_id")]
        public Guid PaymentId { get; set; }

        [Column("user_id")]
        public Guid UserId { get; set; }

        [Column("account_id")]
        public Guid AccountId { get; set; }

        /// <summary>
        /// decimal(18, 2) holds up to 16 digits before the point and two after it.
        /// </summary>
        [Required]
        [Column("amount", TypeName = "decimal(18, 2)")]
        public decimal Amount { get; set; }

        /// <summary>
        /// This is a PostgreSQL column type, matching the Npgsql provider used in Development.
        /// </summary>
        [Required]
        [Column("payment_date", TypeName = "timestamp with time zone")]
        public DateTime PaymentDate { get; set; }

        /// <summary>
        /// EnumDataType serves data-annotation validation; the column itself holds the enum's
        /// integer value.
        /// </summary>
        [Required]
        [Column("payment_status")]
        [EnumDataType(typeof(PaymentStatus))]
        public PaymentStatus PaymentStatus { get; set; }
    }
}
