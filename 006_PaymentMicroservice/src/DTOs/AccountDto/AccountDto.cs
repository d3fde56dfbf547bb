/*
 * Account data in JSON form; the explicit JsonPropertyName attributes fix the camelCase keys
 * whatever naming policy the serializer uses.
 */
using System.Text.Json.Serialization;

namespace PaymentMicroservice.DTOs.AccountDto
{
    public class AccountDto
    {
        [JsonPropertyName("accountId")]
        public Guid AccountId { get; set; }

        [JsonPropertyName("userId")]
        public Guid UserId { get; set; }

        [JsonPropertyName("accountType")]
        public AccountType AccountType { get; set; }

        [JsonPropertyName("balance")]
        public decimal Balance { get; set; }
    }
}
