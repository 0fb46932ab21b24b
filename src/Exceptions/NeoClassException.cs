/*
 * Application exception that carries an HTTP status code and a short title alongside the message,
 * so a caller can turn it into a response.
 */
using System.Net;

namespace NeoClass.Domain.Exceptions;

public class NeoClassException : Exception {
    public NeoClassException() { }
    public NeoClassException(string title, string message, HttpStatusCode statusCode) : base(message) {
        StatusCode = statusCode;
        Title = title;
    }
    public NeoClassException(
        string title,
        string message,
        Exception innerException,
        HttpStatusCode statusCode
    ) : base(message, innerException) {
        StatusCode = statusCode;
        Title = title;
    }

    /// <summary>
    /// Stays at its default value and Title stays null when the parameterless constructor is used.
    /// </summary>
    public HttpStatusCode StatusCode { get; set; }
    public string Title { get; set; }
}
