/*
 * Sample update body for Swagger that sets both optional fields, switching the account to Checking
 * with a balance of 1000.
 */
using Swashbuckle.AspNetCore.Filters;
using AccountMicroservice.Model.Enum;

namespace AccountMicroservice.DTOs.Examples;

public class UpdateAccountDtoExample : IExamplesProvider<UpdateAccountDto>
{
    public UpdateAccountDto GetExamples()
    {
        return new UpdateAccountDto
        {
            AccountType = AccountType.Checking,
            Balance = 1000
        };
    }
}
