/*
 * Entity Framework's record of the current model; it is compared with the Loan class when a new
 * migration is added, to work out which schema changes to generate. It lists the same columns that
 * InitialCreate creates.
 */
using LoanMicroservice.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace LoanMicroservice.Migrations
{
    [DbContext(typeof(LoanMicroserviceDbContext))]
    class LoanMicroserviceDbContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
            // 63 is PostgreSQL's identifier length limit, which EF uses when shortening generated
            // names.
            modelBuilder.HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Makes identity-by-default the convention for generated integer keys; the Guid key
            // below does not use it.
            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            modelBuilder.Entity("LoanMicroservice.Model.Loan", b =>
                {
                    // ValueGeneratedOnAdd mirrors the DatabaseGenerated attribute on Loan, so a
                    // new Loan gets its id when it is added rather than from the request.
                    b.Property<Guid>("LoanId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("loan_id");

                    b.Property<decimal>("Amount")
                        .HasColumnType("decimal(18, 2)")
                        .HasColumnName("amount");

                    b.Property<DateTime>("ApplicationDate")
                        .HasColumnType("timestamp with time zone")
                        .HasColumnName("application_date");

                    b.Property<DateTime?>("ApprovalDate")
                        .HasColumnType("timestamp with time zone")
                        .HasColumnName("approval_date");

                    // Enum properties are recorded under their int storage type.
                    b.Property<int>("LoanStatus")
                        .HasColumnType("integer")
                        .HasColumnName("loan_status");

                    b.Property<int>("LoanType")
                        .HasColumnType("integer")
                        .HasColumnName("loan_type");

                    b.Property<Guid>("UserId")
                        .HasColumnType("uuid")
                        .HasColumnName("user_id");

                    b.HasKey("LoanId");

                    // A null schema means the database's default schema is used.
                    b.ToTable("Loans", (string)null);
                });
#pragma warning restore 612, 618
        }
    }
}
