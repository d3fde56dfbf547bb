/*
 * Supplies the sample request body that Swagger shows for account creation: a Savings account with
 * a balance of 1000.
 */
using Swashbuckle.AspNetCore.Filters;
using AccountMicroservice.Model.Enum;

namespace AccountMicroservice.DTOs.Examples;

public class CreateAccountDtoExample : IExamplesProvider<CreateAccountDto>
{
    public CreateAccountDto GetExamples()
    {
        return new CreateAccountDto
        {
            AccountType = AccountType.Savings,
            Balance = 1000
        };
    }
}
