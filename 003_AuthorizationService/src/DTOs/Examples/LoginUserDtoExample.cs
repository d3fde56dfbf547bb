/*
 * Supplies the sample login body that Swagger shows, using the same user as the registration
 * example.
 */
using Swashbuckle.AspNetCore.Filters;

namespace AuthorizationService.DTOs.Examples
{
    public class LoginUserDtoExample : IExamplesProvider<LoginUserDto>
    {
        public LoginUserDto GetExamples()
        {
            return new LoginUserDto()
            {
                Username = "jon123",
                Password = "123"
            };
        }
    }
}
