// Part of the LanroNix.Model framework package (not served): written from its callers.
using System.Net;

namespace LanroNix.Model.Dto;

/// <summary>The answer of a service call: an HTTP status code, a success flag and a message.</summary>
public class StatusDto
{
    public bool IsSuccess { get; set; } = true;
    public int Code { get; set; } = (int)HttpStatusCode.OK;
    public string Msg { get; set; } = "Success";
    public string Detail { get; set; } = "";

    public StatusDto Set(HttpStatusCode code) => Set(code, code.ToString());

    public StatusDto Set(HttpStatusCode code, string msg)
    {
        Code = (int)code;
        IsSuccess = Code >= 200 && Code < 300;
        Msg = msg;
        return this;
    }

    public StatusDto Set(Exception ex)
    {
        Set(HttpStatusCode.InternalServerError, ex.Message);
        Detail = ex.ToString();
        return this;
    }

    public StatusDto Set(HttpResponseMessage response) =>
        Set(response.StatusCode, response.ReasonPhrase ?? response.StatusCode.ToString());
}

/// <summary>A <see cref="StatusDto"/> carrying a result.</summary>
public class StatusDto<T> : StatusDto
{
    public StatusDto()
    {
    }

    public StatusDto(T result)
    {
        Result = result;
    }

    public T Result { get; set; }

    public new StatusDto<T> Set(HttpStatusCode code)
    {
        base.Set(code);
        return this;
    }

    public new StatusDto<T> Set(HttpStatusCode code, string msg)
    {
        base.Set(code, msg);
        return this;
    }

    public new StatusDto<T> Set(Exception ex)
    {
        base.Set(ex);
        return this;
    }

    public StatusDto<T> Set(T result)
    {
        Result = result;
        return this;
    }

    /// <summary>Sets the result and marks the call as succeeded.</summary>
    public StatusDto<T> Done(T result)
    {
        base.Set(HttpStatusCode.OK, "Success");
        Result = result;
        return this;
    }

    public static StatusDto<T> Success(T result) => new StatusDto<T>().Done(result);

    /// <summary>Adds an information line to the message; the status stays as it is.</summary>
    public StatusDto<T> AddInfo(string msg) => AddMsg(msg);

    /// <summary>Marks the call as succeeded and adds the line to the message.</summary>
    public StatusDto<T> AddSuccess(string msg)
    {
        Code = (int)HttpStatusCode.OK;
        IsSuccess = true;
        return AddMsg(msg);
    }

    private StatusDto<T> AddMsg(string msg)
    {
        Detail = string.IsNullOrEmpty(Detail) ? msg : Detail + Environment.NewLine + msg;
        return this;
    }
}
