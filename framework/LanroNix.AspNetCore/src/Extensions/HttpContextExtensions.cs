// Part of the LanroNix.AspNetCore framework package (not served): written from its callers.
using System.Buffers;
using System.Diagnostics;
using System.Text.Json;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace LanroNix.AspNetCore.Extensions;

public static class HttpContextExtensions
{
    private const string ProblemJson = "application/problem+json";
    private static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web);

    /// <summary>
    /// Answers the request with the status code and an RFC 7807 problem details body (application/problem+json).
    /// The status, content type and body are set before the first await, so a caller that does not await it
    /// (the JwtBearer events) still sends the whole answer. Does nothing when the answer has already started.
    /// </summary>
    public static Task WriteProblemDetailsAsync(this HttpContext context, int statusCode, string title,
        string type = null, string detail = null)
    {
        if (context.Response.HasStarted)
            return Task.CompletedTask;

        var problem = new ProblemDetails
        {
            Status = statusCode,
            Title = title,
            Type = type,
            Detail = detail,
            Instance = context.Request.Path
        };
        problem.Extensions["traceId"] = Activity.Current?.Id ?? context.TraceIdentifier;

        byte[] body = JsonSerializer.SerializeToUtf8Bytes(problem, JsonOptions);
        context.Response.StatusCode = statusCode;
        context.Response.ContentType = ProblemJson;
        context.Response.ContentLength = body.Length;
        context.Response.BodyWriter.Write(body);
        return context.Response.BodyWriter.FlushAsync().AsTask();
    }
}
