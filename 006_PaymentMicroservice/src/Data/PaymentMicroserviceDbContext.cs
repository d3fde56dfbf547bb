/*
 * EF Core context exposing the Payments set, which Payment's attributes map to the Payments table.
 */
using Microsoft.EntityFrameworkCore;
using PaymentMicroservice.Model;

namespace PaymentMicroservice.Data
{
    public class PaymentMicroserviceDbContext(DbContextOptions<PaymentMicroserviceDbContext> options) : DbContext(options)
    {
        public DbSet<Payment> Payments { get; init; }
    }
}
