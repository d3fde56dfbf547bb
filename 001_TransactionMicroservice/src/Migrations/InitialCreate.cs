/*
 * First migration. Up creates the Transactions table with snake_case columns and transaction_id as
 * the primary key. Down drops the table together with its rows. BuildTargetModel records the model
 * this migration produces.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using TransactionMicroservice.Data;

#nullable disable

namespace TransactionMicroservice.Migrations
{
    [DbContext(typeof(TransactionMicroserviceDbContext))]
    [Migration("20240427170153_InitialCreate")]
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only target_account_id accepts null; every other column needs a value on insert.
            migrationBuilder.CreateTable(
                name: "Transactions",
                columns: table => new
                {
                    transaction_id = table.Column<Guid>(type: "uuid", nullable: false),
                    account_id = table.Column<Guid>(type: "uuid", nullable: false),
                    user_id = table.Column<Guid>(type: "uuid", nullable: false),
                    target_account_id = table.Column<Guid>(type: "uuid", nullable: true),
                    transaction_type = table.Column<int>(type: "integer", nullable: false),
                    amount = table.Column<decimal>(type: "decimal(18, 2)", nullable: false),
                    transaction_date = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    transaction_status = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    // The primary key PK_Transactions on transaction_id rejects a second row with
                    // the same id.
                    table.PrimaryKey("PK_Transactions", x => x.transaction_id);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverting drops the whole table, so every stored transaction is lost.
            migrationBuilder.DropTable(
                name: "Transactions");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // 63 matches PostgreSQL's limit for the identifier names EF generates.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.4")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            modelBuilder.Entity("TransactionMicroservice.Model.Transaction", b =>
                {
                    // Generated on insert, so new rows leave TransactionId unset.
                    b.Property<Guid>("TransactionId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("transaction_id");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<Guid>("TransactionId"));

                    b.Property<Guid>("AccountId")
                        .HasColumnType("uuid")
                        .HasColumnName("account_id");

                    // Two fractional digits are kept: PostgreSQL stores 10.005 as 10.01.
                    b.Property<decimal>("Amount")
                        .HasColumnType("decimal(18, 2)")
                        .HasColumnName("amount");

                    // DateTime values are stored as timestamp with time zone; the service writes
                    // DateTime.UtcNow values here.
                    b.Property<DateTime>("TransactionDate")
                        .HasColumnType("timestamp with time zone")
                        .HasColumnName("transaction_date");

                    // Enums are stored as integers, so renumbering TransactionStatus members would
                    // change what existing rows mean.
                    b.Property<int>("TransactionStatus")
                        .HasColumnType("integer")
                        .HasColumnName("transaction_status");

                    b.Property<int>("TransactionType")
                        .HasColumnType("integer")
                        .HasColumnName("transaction_type");

                    b.Property<Guid>("UserId")
                        .HasColumnType("uuid")
                        .HasColumnName("user_id");

                    b.Property<Guid?>("TargetAccountId")
                        .HasColumnType("uuid")
                        .HasColumnName("target_account_id");

                    // The table is keyed on TransactionId alone.
                    b.HasKey("TransactionId");

                    b.ToTable("Transactions");
                });
#pragma warning restore 612, 618
        }
    }
}
