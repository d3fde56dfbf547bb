/*
 * EF Core context for the Transactions set. The base model setup runs first, then
 * TransactionConfiguration, so both the attribute mappings and the fluent table mapping take
 * effect.
 */
using Microsoft.EntityFrameworkCore;
using TransactionMicroservice.Data.Configuration;
using TransactionMicroservice.Model;

namespace TransactionMicroservice.Data;

public class TransactionMicroserviceDbContext(DbContextOptions<TransactionMicroserviceDbContext> options) : DbContext(options)
{
    public DbSet<Transaction> Transactions { get; init; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);
        modelBuilder.ApplyConfiguration(new TransactionConfiguration());
    }
}
