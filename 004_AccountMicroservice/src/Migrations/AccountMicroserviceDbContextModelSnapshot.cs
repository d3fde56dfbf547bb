/*
 * EF Core model snapshot for AccountMicroserviceDbContext, which the migration tooling compares
 * against the current model to work out the next migration. BuildModel declares nothing, so the
 * recorded model holds no entities.
 */
using AccountMicroservice.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.Conventions;

#nullable disable

namespace AccountMicroservice.Migrations
{
    [DbContext(typeof(AccountMicroserviceDbContext))]
    internal class AccountMicroserviceDbContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
        }
    }
}
