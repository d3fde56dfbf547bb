/*
 * Fluent EF Core setup for the Transaction entity. It maps the entity to the Transactions table
 * and is applied while the model is built.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using TransactionMicroservice.Model;
using TransactionMicroservice.Model.Enum;

namespace TransactionMicroservice.Data.Configuration;

public class TransactionConfiguration : IEntityTypeConfiguration<Transaction>
{
    public void Configure(EntityTypeBuilder<Transaction> builder)
    {
        builder.ToTable("Transactions");
    }
}
