/*
 * Loan fields shared by response models such as ViewLoanDto; ApprovalDate is nullable because only
 * approval sets it.
 */
using LoanMicroservice.Model.Enum;

namespace LoanMicroservice.DTOs
{
    public class BaseLoanDto
    {
        public decimal Amount { get; set; }
        public LoanType LoanType { get; set; }
        public DateTime ApplicationDate { get; set; }
        public DateTime? ApprovalDate { get; set; }
        public LoanStatus LoanStatus { get; set; }
    }
}
