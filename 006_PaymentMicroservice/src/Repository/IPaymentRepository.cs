using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PaymentMicroservice.Model;
using PaymentMicroservice.Model.Enum;

namespace PaymentMicroservice.Repository
{
    public interface IPaymentRepository
    {
        /// <summary>
        /// Get all payments for a specific account
        /// </summary>
        Task<List<Payment>> GetAllPaymentsByAccountIdAsync(Guid userId, Guid accountId);
        /// <summary>
        /// Get a specific payment by its ID
        /// </summary>
        Task<Payment?> GetPaymentByAccountIdAsync(Guid userId, Guid accountId, Guid paymentId);
        /// <summary>
        /// Get a specific payment by its status
        /// </summary>
        Task<Payment?> GetPaymentByStatusAsync(Guid userId, Guid accountId, PaymentStatus status);
        /// <summary>
        /// Create a new payment for a specific account
        /// </summary>
        Task<Payment> CreatePaymentAsync(Payment payment);
        /// <summary>
        /// Update an existing payment
        /// </summary>
        Task<Payment> UpdatePaymentAsync(Payment payment);
        /// <summary>
        /// Delete a specific payment by its ID
        /// </summary>
        Task<bool> DeletePaymentAsync(Guid paymentId);
    }
}
