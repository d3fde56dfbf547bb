/*
 * Supplies the sample registration body that Swagger shows for the register endpoint. Its username
 * and password match the login example, so the two can be tried in sequence.
 */
using Swashbuckle.AspNetCore.Filters;

namespace AuthorizationService.DTOs.Examples
{
    public class RegisterUserDtoExample : IExamplesProvider<RegisterUserDto>
    {
        public RegisterUserDto GetExamples()
        {
            return new RegisterUserDto()
            {
                FirstName = "Jon",
                LastName = "Jonović",
                Username = "jon123",
                Password = "123",
                Email = "jon@mail.example",
                PhoneNumber = "555010203"
            };
        }
    }
}
