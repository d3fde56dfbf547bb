/*
 * Holds the JWT secret and the token lifetime as settable properties.
 */
namespace PaymentMicroservice.Settings
{
    public class JwtSettings
    {
        public string Secret { get; set; }
        public TimeSpan TokenLifetime { get; set; }
    }
}
