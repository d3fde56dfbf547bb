/*
 * Errors the service raises and ErrorHandlerMiddleware turns into 404 and 400 replies.
 */
namespace AccountMicroservice.Exceptions.Exceptions;

public class NotFoundException(string message) : Exception(message);

public class ValidationException(string message) : Exception(message);
