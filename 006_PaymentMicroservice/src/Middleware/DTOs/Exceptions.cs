/*
 * Exceptions that ErrorHandlerMiddleware maps to 404 for missing data and 400 for invalid input.
 */
namespace PaymentMicroservice.Middleware.DTOs
{
    public class NotFoundException(string message) : Exception(message);

    public class ValidationException(string message) : Exception(message);
}
