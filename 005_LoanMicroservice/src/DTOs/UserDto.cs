/*
 * Shape of the user record returned by the user microservice, which LoanService reads to check the
 * acting user's identity and role.
 */
using System;
using System.Text.Json.Serialization;

namespace LoanMicroservice.DTOs
{
    public class UserDto
    {
        /// <summary>
        /// JSON names are fixed in camelCase, and the service also parses the body
        /// case-insensitively.
        /// </summary>
        [JsonPropertyName("userId")]
        public Guid UserId { get; set; }

        [JsonPropertyName("firstName")]
        public string FirstName { get; set; }

        [JsonPropertyName("lastName")]
        public string LastName { get; set; }

        [JsonPropertyName("username")]
        public string Username { get; set; }

        [JsonPropertyName("email")]
        public string Email { get; set; }

        [JsonPropertyName("phoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonPropertyName("password")]
        public string Password { get; set; }

        /// <summary>
        /// Compared against UserRole.Admin before a loan may be approved or rejected.
        /// </summary>
        [JsonPropertyName("role")]
        public UserRole Role { get; set; }
    }
}
