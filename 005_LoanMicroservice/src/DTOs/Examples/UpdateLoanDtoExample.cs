/*
 * Sample payment body for Swagger; Amount is the sum subtracted from the loan's remaining balance.
 */
using Swashbuckle.AspNetCore.Filters;

namespace LoanMicroservice.DTOs.Examples
{
    public class UpdateLoanDtoExample : IExamplesProvider<UpdateLoanDto>
    {
        public UpdateLoanDto GetExamples()
        {
            return new UpdateLoanDto
            {
                Amount = 10000
            };
        }
    }
}
