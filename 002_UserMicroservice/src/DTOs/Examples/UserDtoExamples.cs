/*
 * Sample bodies that Swagger shows for the user endpoints.
 */
using Swashbuckle.AspNetCore.Filters;
using UserMicroservice.Model.Enum;

namespace UserMicroservice.DTOs.Examples;

/// <summary>
/// Sample create body: AddSwaggerExamplesFromAssemblyOf registers it, and ExampleFilters shows it
/// for endpoints taking CreateUserDto.
/// </summary>
public class CreateUserDtoExample : IExamplesProvider<CreateUserDto>
{
    public CreateUserDto GetExamples() => new()
    {
        FirstName = "Jane",
        LastName = "Doe",
        Username = "jane.doe",
        Email = "jane.doe@example.com",
        PhoneNumber = "+10000000000",
        Password = "hashed-password",
        Role = UserRole.Customer
    };
}

/// <summary>
/// Sets only Email to show a partial update; UserService keeps the stored value for every field
/// left null.
/// </summary>
public class UpdateUserDtoExample : IExamplesProvider<UpdateUserDto>
{
    public UpdateUserDto GetExamples() => new() { Email = "jane@example.com" };
}

public class ViewUserDtoExample : IExamplesProvider<ViewUserDto>
{
    /// <summary>
    /// The fixed UserId keeps this sample the same each time the document is built; ViewUserDto has
    /// no password field.
    /// </summary>
    public ViewUserDto GetExamples() => new()
    {
        UserId = Guid.Parse("3fa85f64-5717-4562-b3fc-2c963f66afa6"),
        FirstName = "Jane",
        LastName = "Doe",
        Username = "jane.doe",
        Email = "jane.doe@example.com",
        PhoneNumber = "+10000000000",
        Role = UserRole.Customer
    };
}
