/*
 * Request body for a new loan; the service fills in owner, application date and status itself.
 */
using LoanMicroservice.Model.Enum;

namespace LoanMicroservice.DTOs
{
    public class CreateLoanDto
    {
        public decimal Amount { get; set; }
        public LoanType LoanType { get; set; }
    }
}
