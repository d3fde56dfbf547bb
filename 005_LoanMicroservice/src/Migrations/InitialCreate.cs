/*
 * Creates the Loans table in PostgreSQL with snake_case columns matching the Column attributes on
 * Loan, and drops it on rollback.
 */
using LoanMicroservice.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace LoanMicroservice.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(LoanMicroserviceDbContext))]
    [Migration("20240425223237_InitialCreate")]
    public class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Enums are stored as integers and money as decimal(18, 2); approval_date is the only
            // nullable column, matching Loan.ApprovalDate.
            migrationBuilder.CreateTable(
                name: "Loans",
                columns: table => new
                {
                    loan_id = table.Column<Guid>(type: "uuid", nullable: false),
                    user_id = table.Column<Guid>(type: "uuid", nullable: false),
                    amount = table.Column<decimal>(type: "decimal(18, 2)", nullable: false),
                    loan_type = table.Column<int>(type: "integer", nullable: false),
                    application_date = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    approval_date = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    loan_status = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    // loan_id is the only key; user_id has no foreign key, since user records are
                    // held by the separate user service.
                    table.PrimaryKey("PK_Loans", x => x.loan_id);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rollback removes the whole table along with its data.
            migrationBuilder.DropTable(
                name: "Loans");
        }
    }
}
