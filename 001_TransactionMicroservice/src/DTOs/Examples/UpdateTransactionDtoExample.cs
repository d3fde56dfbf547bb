/*
 * Gives Swagger a sample UpdateTransactionDto body. It sets the status, here COMPLETED, because
 * that is the DTO's only field.
 */
using Swashbuckle.AspNetCore.Filters;
using TransactionMicroservice.Model.Enum;

namespace TransactionMicroservice.DTOs.Examples;

public class UpdateTransactionDtoExample : IExamplesProvider<UpdateTransactionDto>
{
    public UpdateTransactionDto GetExamples()
    {
        return new UpdateTransactionDto
        {
            TransactionStatus = TransactionStatus.COMPLETED // Example transaction status
        };
    }
}
