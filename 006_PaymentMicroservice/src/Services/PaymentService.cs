/*
 * Manages the payments of a user's account as a small state machine: a payment starts Pending and
 * moves once to Completed or Cancelled. Creating a payment first confirms the account with the
 * account service through the injected HttpClient. Completing a payment asks that same service to
 * decrease the balance before the status changes. Every read and state change goes through
 * FindPaymentAsync, and every result is copied into a ViewPaymentDto before it is returned.
 */
using PaymentMicroservice.DTOs;
using PaymentMicroservice.DTOs.AccountDto;
using PaymentMicroservice.Middleware.DTOs;
using PaymentMicroservice.Model;
using PaymentMicroservice.Model.Enum;
using PaymentMicroservice.Repository;

namespace PaymentMicroservice.Services
{
    /// <summary>
    /// The HttpClient is called with relative paths, so the account service's address must come
    /// from the client's base address.
    /// </summary>
    public class PaymentService(IPaymentRepository paymentRepository, HttpClient httpClient, ILogger<PaymentService> logger) : IPaymentService
    {
        public async Task<IEnumerable<ViewPaymentDto>> GetAllPaymentsByAccountIdAsync(Guid userId, Guid accountId)
        {
            var payments = await paymentRepository.GetAllPaymentsByAccountIdAsync(userId, accountId);
            return payments.Select(ToViewPaymentDto).ToList();
        }

        public async Task<ViewPaymentDto> GetPaymentByIdAsync(Guid userId, Guid accountId, Guid paymentId)
        {
            return ToViewPaymentDto(await FindPaymentAsync(userId, accountId, paymentId));
        }

        public async Task<ViewPaymentDto> PendingPaymentAsync(Guid userId, Guid accountId, CreatePaymentDto paymentDto)
        {
            // Zero and negative amounts are refused before the account service is called. The
            // tests expect such a request to end as a 400.
            if (paymentDto.Amount <= 0)
            {
                throw new ValidationException("Amount to be paid should be greater than 0!");
            }
            // A non-success reply, such as for an account id the service doesn't know, becomes
            // NotFoundException and no payment is stored.
            var response = await httpClient.GetAsync($"api/users/{userId}/accounts/{accountId}");
            if (!response.IsSuccessStatusCode)
            {
                throw new NotFoundException($"Failed to retrieve the account. Status code: {response.StatusCode}");
            }
            var account = await response.Content.ReadFromJsonAsync<AccountDto>();
            logger.LogInformation("Creating a pending payment for account {accountId} of user {userId}", account!.AccountId, userId);

            // The stored account id comes from the account service's reply. No balance is checked
            // or reserved here; funds are only taken in CompletePaymentAsync.
            var payment = new Payment
            {
                UserId = userId,
                AccountId = account.AccountId,
                Amount = paymentDto.Amount,
                PaymentDate = DateTime.UtcNow,
                PaymentStatus = PaymentStatus.Pending
            };
            return ToViewPaymentDto(await paymentRepository.CreatePaymentAsync(payment));
        }

        public async Task<ViewPaymentDto> CompletePaymentAsync(Guid userId, Guid accountId, Guid paymentId)
        {
            // The Pending check runs before the HTTP call, so a second completion fails without
            // touching the balance. With a balance of 100 and a payment of 40, the first call
            // leaves 60, and the repeat is refused with 60 left.
            var payment = await FindPendingPaymentAsync(userId, accountId, paymentId);
            var response = await httpClient.PostAsJsonAsync($"api/users/{userId}/accounts/{accountId}/decrease-balance", payment.Amount);
            // If the account refuses, for example 30.01 against a balance of 30, the exception
            // carries the reply body. The payment stays Pending because its status is only set
            // afterwards.
            if (!response.IsSuccessStatusCode)
            {
                throw new ValidationException($"The account refused the payment ({response.StatusCode}): {await response.Content.ReadAsStringAsync()}");
            }
            logger.LogInformation("Completed payment {paymentId} of account {accountId}", paymentId, accountId);

            payment.PaymentStatus = PaymentStatus.Completed;
            return ToViewPaymentDto(await paymentRepository.UpdatePaymentAsync(payment));
        }

        public async Task<ViewPaymentDto> CancelPaymentAsync(Guid userId, Guid accountId, Guid paymentId)
        {
            var payment = await FindPendingPaymentAsync(userId, accountId, paymentId);
            logger.LogInformation("Cancelling payment {paymentId} of account {accountId}", paymentId, accountId);

            // Cancelling changes only the stored status. No balance was taken while the payment
            // was Pending, so nothing is given back.
            payment.PaymentStatus = PaymentStatus.Cancelled;
            return ToViewPaymentDto(await paymentRepository.UpdatePaymentAsync(payment));
        }

        private async Task<Payment> FindPaymentAsync(Guid userId, Guid accountId, Guid paymentId)
        {
            // The lookup is keyed on all three ids, and a null result becomes NotFoundException.
            return await paymentRepository.GetPaymentByAccountIdAsync(userId, accountId, paymentId)
                ?? throw new NotFoundException("Specified Payment doesn't exist!");
        }

        private async Task<Payment> FindPendingPaymentAsync(Guid userId, Guid accountId, Guid paymentId)
        {
            var payment = await FindPaymentAsync(userId, accountId, paymentId);
            // Completed and Cancelled payments are both refused here, so each payment changes
            // state at most once.
            if (payment.PaymentStatus != PaymentStatus.Pending)
            {
                throw new ValidationException($"Specified Payment is already {payment.PaymentStatus}!");
            }
            return payment;
        }

        private static ViewPaymentDto ToViewPaymentDto(Payment payment)
        {
            return new ViewPaymentDto
            {
                PaymentId = payment.PaymentId,
                UserId = payment.UserId,
                AccountId = payment.AccountId,
                Amount = payment.Amount,
                PaymentDate = payment.PaymentDate,
                PaymentStatus = payment.PaymentStatus
            };
        }
    }
}
