/*
 * EF Core context that exposes the Accounts set and hands model building to AccountConfiguration,
 * which keeps the mapping rules outside the context.
 */
using AccountMicroservice.Data.Configuration;
using AccountMicroservice.Model;
using Microsoft.EntityFrameworkCore;

namespace AccountMicroservice.Data;

public class AccountMicroserviceDbContext(DbContextOptions<AccountMicroserviceDbContext> options) : DbContext(options)
{
    public DbSet<Account> Accounts { get; init; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.ApplyConfiguration(new AccountConfiguration());
    }
}
