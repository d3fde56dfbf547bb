/*
 * Supplies the sample request body that Swagger shows for loan creation: a personal loan with an
 * amount of 10000.
 */
using Swashbuckle.AspNetCore.Filters;

namespace LoanMicroservice.DTOs.Examples
{
    public class CreateLoanDtoExample : IExamplesProvider<CreateLoanDto>
    {
        public CreateLoanDto GetExamples()
        {
            return new CreateLoanDto
            {
                Amount = 10000,
                LoanType = Model.Enum.LoanType.Personal
            };
        }
    }
}
