/*
 * Payment request and reply shapes: a create request carries only the amount, while the view
 * mirrors every stored Payment field.
 */
using PaymentMicroservice.Model.Enum;

namespace PaymentMicroservice.DTOs
{
    public class CreatePaymentDto
    {
        public decimal Amount { get; set; }
    }

    public class ViewPaymentDto
    {
        public Guid PaymentId { get; set; }

        public Guid UserId { get; set; }

        public Guid AccountId { get; set; }

        public decimal Amount { get; set; }

        public DateTime PaymentDate { get; set; }

        public PaymentStatus PaymentStatus { get; set; }
    }
}
