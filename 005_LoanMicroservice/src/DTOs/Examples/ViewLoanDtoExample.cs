/*
 * Builds a sample loan response for the Swagger documentation, showing an approved personal loan.
 */
using Swashbuckle.AspNetCore.Filters;
using LoanMicroservice.Model.Enum;

namespace LoanMicroservice.DTOs.Examples
{
    public class ViewLoanDtoExample : IExamplesProvider<ViewLoanDto>
    {
        public ViewLoanDto GetExamples()
        {
            // Ids and dates are computed on each call, so they differ between calls; the
            // application date is set ten days before the approval date.
            return new ViewLoanDto
            {
                LoanId = Guid.NewGuid(),
                LoanType = LoanType.Personal,
                Amount = 10000,
                ApplicationDate = DateTime.UtcNow.AddDays(-10),
                ApprovalDate = DateTime.UtcNow,
                LoanStatus = LoanStatus.Approved,
                UserId = Guid.NewGuid()
            };
        }
    }
}
