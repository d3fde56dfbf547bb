using Swashbuckle.AspNetCore.Filters;
using TransactionMicroservice.Model.Enum;

namespace TransactionMicroservice.DTOs.Examples;

public class ViewTransactionDtoExample : IExamplesProvider<ViewTransactionDto>
{
    public ViewTransactionDto GetExamples()
    {
        return new ViewTransactionDto
        {
            TransactionId = Guid.NewGuid(), // Example transaction ID
            AccountId = Guid.NewGuid(), // Example source account ID
            UserId = Guid.NewGuid(), // Example user ID
            TransactionType = TransactionType.WITHDRAWAL, // Example transaction type
            Amount = 500, // Example amount
            TargetAccountId = Guid.NewGuid(), // Example target account ID
            TransactionDate = DateTime.Now, // Example transaction date
            TransactionStatus = TransactionStatus.COMPLETED // Example transaction status
        };
    }
}
