/*
 * EF Core data access for payments: queries filtered by user and account, plus create, update and
 * delete.
 */
using Microsoft.EntityFrameworkCore;
using PaymentMicroservice.Data;
using PaymentMicroservice.Model;
using PaymentMicroservice.Model.Enum;

namespace PaymentMicroservice.Repository
{
    public class PaymentRepository(PaymentMicroserviceDbContext context) : IPaymentRepository
    {
        /// <summary>
        /// Both ids must match, and the newest payment comes first; the list is empty when none
        /// match.
        /// </summary>
        public async Task<List<Payment>> GetAllPaymentsByAccountIdAsync(Guid userId, Guid accountId)
        {
            return await context.Payments
                .Where(p => p.UserId == userId && p.AccountId == accountId)
                .OrderByDescending(p => p.PaymentDate)
                .ToListAsync();
        }

        /// <summary>
        /// PaymentId is the key, so at most one row matches; returns null when it belongs to
        /// another user or account.
        /// </summary>
        public async Task<Payment?> GetPaymentByAccountIdAsync(Guid userId, Guid accountId, Guid paymentId)
        {
            return await context.Payments
                .SingleOrDefaultAsync(p => p.UserId == userId && p.AccountId == accountId && p.PaymentId == paymentId);
        }

        public async Task<Payment?> GetPaymentByStatusAsync(Guid userId, Guid accountId, PaymentStatus status)
        {
            // There is no ordering, so when several payments share this status the database
            // decides which one comes back; returns null when none match.
            return await context.Payments
                .FirstOrDefaultAsync(p => p.UserId == userId && p.AccountId == accountId && p.PaymentStatus == status);
        }

        public async Task<Payment> CreatePaymentAsync(Payment payment)
        {
            context.Payments.Add(payment);
            await context.SaveChangesAsync();
            return payment;
        }

        public async Task<Payment> UpdatePaymentAsync(Payment payment)
        {
            // Update marks every field modified. If no row has this PaymentId, SaveChanges throws
            // DbUpdateConcurrencyException, which the middleware turns into a 500.
            context.Payments.Update(payment);
            await context.SaveChangesAsync();
            return payment;
        }

        public async Task<bool> DeletePaymentAsync(Guid paymentId)
        {
            // Finds by key alone; returns false when the payment is absent or no row was removed.
            var payment = await context.Payments.FindAsync(paymentId);
            if (payment == null) return false;
            context.Payments.Remove(payment);
            return await context.SaveChangesAsync() > 0;
        }
    }
}
