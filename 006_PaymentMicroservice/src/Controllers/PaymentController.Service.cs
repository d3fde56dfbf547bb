/*
 * Partial PaymentController half that takes IPaymentService through its primary constructor and
 * keeps it.
 */
using PaymentMicroservice.Services;

namespace PaymentMicroservice.Controllers
{
    public partial class PaymentController(IPaymentService paymentService)
    {
        private readonly IPaymentService _paymentService = paymentService;
    }
}
