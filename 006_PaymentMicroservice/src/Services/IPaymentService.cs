using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PaymentMicroservice.DTOs;
using PaymentMicroservice.Model;
using PaymentMicroservice.Model.Enum;

namespace PaymentMicroservice.Services
{
    public interface IPaymentService
    {
        /// <summary>
        /// Get all payments for a specific account
        /// </summary>
        Task<IEnumerable<ViewPaymentDto>> GetAllPaymentsByAccountIdAsync(Guid userId, Guid accountId);
        /// <summary>
        /// Get a specific payment by its ID
        /// </summary>
        Task<ViewPaymentDto> GetPaymentByIdAsync(Guid userId, Guid accountId, Guid paymentId);
        /// <summary>
        /// Create a new payment for a specific account
        /// </summary>
        Task<ViewPaymentDto> PendingPaymentAsync(Guid userId, Guid accountId, CreatePaymentDto paymentDto);
        /// <summary>
        /// Complete a specific payment by its ID
        /// </summary>
        Task<ViewPaymentDto> CompletePaymentAsync(Guid userId, Guid accountId, Guid paymentId);
        /// <summary>
        /// Cancel a specific payment by its ID
        /// </summary>
        Task<ViewPaymentDto> CancelPaymentAsync(Guid userId, Guid accountId, Guid paymentId);
    }
}
