/*
 * Fluent mapping for the Loan entity, applied by the DbContext; it only sets the table name to
 * Loans.
 */
using LoanMicroservice.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LoanMicroservice.Data.Configuration
{
    public class LoanConfiguration : IEntityTypeConfiguration<Loan>
    {
        public void Configure(EntityTypeBuilder<Loan> builder)
        {
            builder.ToTable("Loans");
        }
    }
}
