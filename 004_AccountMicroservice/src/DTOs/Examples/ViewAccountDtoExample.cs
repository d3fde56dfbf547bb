/*
 * Builds a sample account view for Swagger; the timestamp and both ids are generated fresh on each
 * call.
 */
using AccountMicroservice.Model.Enum;
using Swashbuckle.AspNetCore.Filters;

namespace AccountMicroservice.DTOs.Examples;

public class ViewAccountDtoExample : IExamplesProvider<ViewAccountDto>
{
    public ViewAccountDto GetExamples()
    {
        return new ViewAccountDto(AccountType.Checking, 1000, DateTime.Now, Guid.NewGuid(), Guid.NewGuid());
    }
}
