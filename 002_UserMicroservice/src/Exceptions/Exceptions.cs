/*
 * Errors the service raises and ErrorHandlerMiddleware turns into 404 and 400 replies.
 */
namespace UserMicroservice.Exceptions;

public class EntityNotFoundException(string message) : Exception(message);

public class ValidationException(string message) : Exception(message);
