/*
 * Payment request body; with a null Amount the balance is left unchanged, but the loan is still
 * saved and returned.
 */
namespace LoanMicroservice.DTOs
{
    public class UpdateLoanDto
    {
        public decimal? Amount { get; set; }
    }
}
