/*
 * Hashes with ASP.NET Identity's PasswordHasher but verifies two kinds of stored value. Values
 * recognised as Identity hashes go to that hasher, and anything else is compared as plain text.
 */
using AuthorizationService.DTOs;
using Microsoft.AspNetCore.Identity;

namespace AuthorizationService.Settings
{
    public class UserDtoPasswordHasher : IPasswordHasher<UserDto>
    {
        private static readonly PasswordHasher<UserDto> Hasher = new PasswordHasher<UserDto>();

        public string HashPassword(UserDto userDto, string password)
        {
            return Hasher.HashPassword(userDto, password);
        }

        public PasswordVerificationResult VerifyHashedPassword(UserDto userDto, string hashedPassword, string providedPassword)
        {
            if (IsIdentityHash(hashedPassword))
            {
                return Hasher.VerifyHashedPassword(userDto, hashedPassword, providedPassword);
            }

            // A plain-text match returns SuccessRehashNeeded rather than Success, and login treats
            // it as success.
            return hashedPassword == providedPassword
                ? PasswordVerificationResult.SuccessRehashNeeded
                : PasswordVerificationResult.Failed;
        }

        private static bool IsIdentityHash(string hashedPassword)
        {
            if (string.IsNullOrEmpty(hashedPassword))
            {
                return false;
            }

            byte[] buffer = new byte[hashedPassword.Length];
            // Identity hashes are Base64 whose first byte is the format marker, 0x00 for its V2
            // layout and 0x01 for V3. A buffer the length of the string always fits the decoded
            // bytes.
            return Convert.TryFromBase64String(hashedPassword, buffer, out int bytesWritten)
                && bytesWritten > 0
                && (buffer[0] == 0x00 || buffer[0] == 0x01);
        }
    }
}
