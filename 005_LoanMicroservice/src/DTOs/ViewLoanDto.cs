/*
 * Loan as returned to clients, adding the loan id and the owner's id.
 */
using LoanMicroservice.Model.Enum;

namespace LoanMicroservice.DTOs
{
    public class ViewLoanDto : BaseLoanDto
    {
        public Guid LoanId { get; set; }
        public Guid UserId { get; set; }
    }
}
