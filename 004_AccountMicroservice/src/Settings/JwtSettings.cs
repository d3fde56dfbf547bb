/*
 * Plain settings object carrying a JWT secret string and a token lifetime.
 */
namespace AccountMicroservice.Settings;

public class JwtSettings
{
    public string Secret { get; set; }
    public TimeSpan TokenLifetime { get; set; }
}
