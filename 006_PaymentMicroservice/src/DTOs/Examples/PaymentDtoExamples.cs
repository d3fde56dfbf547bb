/*
 * Swagger sample bodies for payment requests and replies. The reply sample draws new Guids and the
 * current UTC time on each call, so it changes between document builds.
 */
using Swashbuckle.AspNetCore.Filters;
using PaymentMicroservice.Model.Enum;

namespace PaymentMicroservice.DTOs.Examples
{
    public class CreatePaymentDtoExample : IExamplesProvider<CreatePaymentDto>
    {
        public CreatePaymentDto GetExamples() => new CreatePaymentDto { Amount = 250 };
    }

    public class ViewPaymentDtoExample : IExamplesProvider<ViewPaymentDto>
    {
        public ViewPaymentDto GetExamples() => new ViewPaymentDto
        {
            PaymentId = Guid.NewGuid(),
            UserId = Guid.NewGuid(),
            AccountId = Guid.NewGuid(),
            Amount = 250,
            PaymentDate = DateTime.UtcNow,
            PaymentStatus = PaymentStatus.Completed
        };
    }
}
