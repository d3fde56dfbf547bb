/*
 * Supplies the sample request body Swagger shows for CreateTransactionDto. It is a withdrawal of
 * 500 to a target account id that is newly generated on each call.
 */
using Swashbuckle.AspNetCore.Filters;
using TransactionMicroservice.Model.Enum;

namespace TransactionMicroservice.DTOs.Examples;

public class CreateTransactionDtoExample : IExamplesProvider<CreateTransactionDto>
{
    public CreateTransactionDto GetExamples()
    {
        return new CreateTransactionDto
        {
            TransactionType = TransactionType.WITHDRAWAL, // Example transaction type
            Amount = 500, // Example amount
            TargetAccountId = Guid.NewGuid() // Example target account ID
        };
    }
}
