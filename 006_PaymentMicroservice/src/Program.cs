/*
 * Builds and runs the Payment web host with controllers, database, the HttpClient that calls
 * Account, JWT authentication, Swagger with examples and the error middleware.
 */
using PaymentMicroservice.Data;
using PaymentMicroservice.DTOs.Examples;
using PaymentMicroservice.Extensions;
using PaymentMicroservice.Extensions.BaseExtensions;
using Swashbuckle.AspNetCore.Filters;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllers();
builder.Services.AddDatabase();
builder.Services.AddApplicationServices(builder.Configuration);
builder.Services.AddJwtAuthentication();
builder.Services.AddSwaggerDocumentation();
builder.Services.AddSwaggerExamplesFromAssemblyOf<CreatePaymentDtoExample>();
builder.Services.AddErrorHandlerMiddleware();

var app = builder.Build();

using (var scope = app.Services.CreateScope())
{
    // Creates the database and schema only when they are absent; an existing database keeps its
    // current schema.
    scope.ServiceProvider.GetRequiredService<PaymentMicroserviceDbContext>().Database.EnsureCreated();
}

// Runs first, so the error handler wraps Swagger, authentication, authorization and controllers.
app.ConfigureCustomMiddleware();
app.UseSwaggerDocumentation();
app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();

app.Run();
