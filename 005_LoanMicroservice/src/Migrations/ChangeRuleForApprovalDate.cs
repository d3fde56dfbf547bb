using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LoanMicroservice.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(Data.LoanMicroserviceDbContext))]
    [Migration("20240425230235_ChangeRuleForApprovalDate")]
    public class ChangeRuleForApprovalDate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {

        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {

        }
    }
}
