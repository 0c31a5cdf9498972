// Part of the LanroNix.Model framework package (not served): written from its callers.
using System.Net;

namespace LanroNix.Model.Exceptions;

/// <summary>An error that is to reach the client with the given HTTP status.</summary>
public class RaldezaHttpException : Exception
{
    /// <summary>
    /// The status is fixed at construction. StatusCode has no setter, so it cannot change
    /// afterwards.
    /// </summary>
    public RaldezaHttpException(HttpStatusCode statusCode, string message) : base(message)
    {
        StatusCode = statusCode;
    }

    public HttpStatusCode StatusCode { get; }
}
