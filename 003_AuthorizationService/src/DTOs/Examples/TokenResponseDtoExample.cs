/*
 * Gives Swagger a placeholder 200 body for both auth endpoints; the token text is not a real JWT.
 */
using Swashbuckle.AspNetCore.Filters;

namespace AuthorizationService.DTOs.Examples
{
    public class TokenResponseDtoExample : IExamplesProvider<TokenResponseDto>
    {
        public TokenResponseDto GetExamples()
        {
            return new TokenResponseDto()
            {
                Token = "jwt token"
            };
        }
    }
}
