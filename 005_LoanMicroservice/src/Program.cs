/*
 * Builds and runs the Loan web host. It registers controllers, database, services bound to
 * configuration, JWT authentication, Swagger with examples and the error middleware. The pipeline
 * puts the error handler first and authentication before authorization.
 */
using LoanMicroservice.Data;
using LoanMicroservice.DTOs.Examples;
using LoanMicroservice.Extensions;
using LoanMicroservice.Extensions.BaseExtensions;
using Microsoft.EntityFrameworkCore;
using Swashbuckle.AspNetCore.Filters;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllers();
builder.Services.AddDatabase();
builder.Services.AddApplicationServices(builder.Configuration);
builder.Services.AddJwtAuthentication();
builder.Services.AddSwaggerDocumentation();
builder.Services.AddSwaggerExamplesFromAssemblyOf<CreateLoanDtoExample>();
builder.Services.AddErrorHandlerMiddleware();

var app = builder.Build();

using (var scope = app.Services.CreateScope())
{
    // Migrate applies pending EF Core migrations at startup and creates the database if it is
    // missing.
    scope.ServiceProvider.GetRequiredService<LoanMicroserviceDbContext>().Database.Migrate();
}

app.ConfigureCustomMiddleware();
app.UseSwaggerDocumentation();
app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();

app.Run();
