/*
 * Builds and runs the Transaction web host. It registers controllers, database, application
 * services, JWT authentication, Swagger with examples and the error middleware, and prepares the
 * schema. The pipeline then puts the error handler first, so it wraps Swagger, authentication,
 * authorization and controllers.
 */
using Microsoft.EntityFrameworkCore;
using Swashbuckle.AspNetCore.Filters;
using TransactionMicroservice.Data;
using TransactionMicroservice.DTOs.Examples;
using TransactionMicroservice.Extensions;
using TransactionMicroservice.Extensions.BaseExtensions;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllers();
builder.Services.AddDatabase();
builder.Services.AddApplicationServices(builder.Configuration);
builder.Services.AddJwtAuthentication();
builder.Services.AddSwaggerDocumentation();
builder.Services.AddSwaggerExamplesFromAssemblyOf<CreateTransactionDtoExample>();
builder.Services.AddErrorHandlerMiddleware();

var app = builder.Build();

using (var scope = app.Services.CreateScope())
{
    var database = scope.ServiceProvider.GetRequiredService<TransactionMicroserviceDbContext>().Database;
    // PostgreSQL applies pending migrations; any other provider builds the schema straight from
    // the model, bypassing migrations.
    if (database.IsNpgsql()) database.Migrate(); else database.EnsureCreated();
}

app.ConfigureCustomMiddleware();
app.UseSwaggerDocumentation();
app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();

app.Run();
