/*
 * EF Core migration over the Transactions table. Up and Down each alter three columns:
 * transaction_type, transaction_status and amount. Each column has the same store type and
 * non-null setting before and after, so applying or reverting the migration leaves the definitions
 * as InitialCreate made them. BuildTargetModel records the model this migration targets: the same
 * columns, key and table.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;
using TransactionMicroservice.Data;

#nullable disable

namespace TransactionMicroservice.Migrations
{
    [DbContext(typeof(TransactionMicroserviceDbContext))]
    [Migration("20240429203628_AddNewColumnToTheTransactionTable")]
    public partial class AddNewColumnToTheTransactionTable : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // transaction_type stays a non-null integer holding the enum's numeric value.
            migrationBuilder.AlterColumn<int>(
                name: "transaction_type",
                table: "Transactions",
                type: "integer",
                nullable: false,
                oldClrType: typeof(int),
                oldType: "integer");

            // transaction_status is likewise kept as a non-null integer.
            migrationBuilder.AlterColumn<int>(
                name: "transaction_status",
                table: "Transactions",
                type: "integer",
                nullable: false,
                oldClrType: typeof(int),
                oldType: "integer");

            // amount keeps decimal(18, 2): 18 digits in total, 2 after the point. PostgreSQL
            // therefore stores 1234.567 as 1234.57.
            migrationBuilder.AlterColumn<decimal>(
                name: "amount",
                table: "Transactions",
                type: "decimal(18, 2)",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "decimal(18, 2)");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down mirrors Up and restores the same type and nullability for each column.
            migrationBuilder.AlterColumn<int>(
                name: "transaction_type",
                table: "Transactions",
                type: "integer",
                nullable: false,
                oldClrType: typeof(int),
                oldType: "integer");

            migrationBuilder.AlterColumn<int>(
                name: "transaction_status",
                table: "Transactions",
                type: "integer",
                nullable: false,
                oldClrType: typeof(int),
                oldType: "integer");

            migrationBuilder.AlterColumn<decimal>(
                name: "amount",
                table: "Transactions",
                type: "decimal(18, 2)",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "decimal(18, 2)");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // 63 is PostgreSQL's identifier length limit, which EF applies to the names it
            // generates.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.4")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Sets identity by default as the model-wide value-generation strategy.
            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            modelBuilder.Entity("TransactionMicroservice.Model.Transaction", b =>
                {
                    // ValueGeneratedOnAdd marks the key as produced on insert, so a new
                    // Transaction need not set TransactionId.
                    b.Property<Guid>("TransactionId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("transaction_id");

                    // Applies the identity-by-default strategy to TransactionId itself.
                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<Guid>("TransactionId"));

                    b.Property<Guid>("AccountId")
                        .HasColumnType("uuid")
                        .HasColumnName("account_id");

                    b.Property<decimal>("Amount")
                        .HasColumnType("decimal(18, 2)")
                        .HasColumnName("amount");

                    b.Property<DateTime>("TransactionDate")
                        .HasColumnType("timestamp with time zone")
                        .HasColumnName("transaction_date");

                    b.Property<int>("TransactionStatus")
                        .HasColumnType("integer")
                        .HasColumnName("transaction_status");

                    b.Property<int>("TransactionType")
                        .HasColumnType("integer")
                        .HasColumnName("transaction_type");

                    b.Property<Guid>("UserId")
                        .HasColumnType("uuid")
                        .HasColumnName("user_id");

                    // This is the only nullable column. The service fills it just for withdrawals
                    // that name a target account.
                    b.Property<Guid?>("TargetAccountId")
                        .HasColumnType("uuid")
                        .HasColumnName("target_account_id");

                    // TransactionId is the primary key, so each id can appear once.
                    b.HasKey("TransactionId");

                    b.ToTable("Transactions");
                });
#pragma warning restore 612, 618
        }
    }
}
