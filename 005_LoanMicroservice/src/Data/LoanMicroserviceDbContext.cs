/*
 * Entity Framework context for the loan database; options arrive through the primary constructor,
 * and OnModelCreating adds the Loan table mapping.
 */
using LoanMicroservice.Data.Configuration;
using LoanMicroservice.Model;
using Microsoft.EntityFrameworkCore;

namespace LoanMicroservice.Data
{
    public class LoanMicroserviceDbContext(DbContextOptions<LoanMicroserviceDbContext> options) : DbContext(options)
    {
        public DbSet<Loan> Loans { get; init; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            modelBuilder.ApplyConfiguration(new LoanConfiguration());
        }
    }
}
