/*
 * Fluent mapping for Account, applied by the context; with Configure empty, the attributes on
 * Account alone define the mapping.
 */
using AccountMicroservice.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace AccountMicroservice.Data.Configuration;

public class AccountConfiguration : IEntityTypeConfiguration<Account>
{
    public void Configure(EntityTypeBuilder<Account> builder)
    {
    }
}
