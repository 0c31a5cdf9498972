/*
 * Stores and queries pairings between user names and Firebase device tokens in the
 * FcmTokenPairings table, reporting outcomes as HTTP status codes rather than exceptions. Lookups,
 * updates and removal match on UserName and act on the first matching row. CreateAsync inserts
 * without checking for an existing pairing, while UpdateOrCreateAsync checks first and delegates
 * to CreateAsync or UpdateAsync. Each write saves immediately.
 */
using System.Net;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.C4Client;
using Microsoft.EntityFrameworkCore;

namespace Lanronix.SivitCare.Api.Services;

public partial class FirebaseSvc : IFirebaseSvc
{
    private readonly SivitCareContext _context;
    private readonly IC4SoapClient _c4SoapClient;

    public FirebaseSvc(IC4SoapClient c4SoapClient, SivitCareContext context)
    {
        _c4SoapClient = c4SoapClient;
        _context = context;
    }

    public async Task<List<FcmPairingDto>> GetAllAsync()
    {
        // Returns every pairing as a list, with no filter or paging.
        return await _context.FcmTokenPairings.Select(x => new FcmPairingDto
        {
            UserName = x.UserName,
            FcmToken = x.FcmToken
        }).ToListAsync();
    }

    public async Task<FcmPairingDto?> GetByUserNameAsync(string userName)
    {
        // Null, empty or whitespace names return null without a database query.
        if (string.IsNullOrWhiteSpace(userName))
            return null;

        var result = await _context.FcmTokenPairings.Where(x => x.UserName == userName)
            .FirstOrDefaultAsync();

        // Projects to a DTO so callers never receive the tracked entity.
        return result is null
            ? null
            : new FcmPairingDto
            {
                UserName = result.UserName,
                FcmToken = result.FcmToken
            };
    }

    public async Task<HttpStatusCode> CreateAsync(CreateFcmPairingReq request)
    {
        await _context.FcmTokenPairings.AddAsync(new FcmTokenPairing
        {
            UserName = request.UserName,
            FcmToken = request.FcmToken
        });
        await _context.SaveChangesAsync();

        return HttpStatusCode.OK;
    }

    public async Task<HttpStatusCode> UpdateAsync(UpdateFcmPairingReq request)
    {
        var result = await _context.FcmTokenPairings
            .Where(x => x.UserName == request.UserName)
            .FirstOrDefaultAsync();

        if (result is null)
            return HttpStatusCode.NotFound;

        // UserName was matched above, so in effect only FcmToken changes; Update marks the whole
        // row modified before saving.
        result.UserName = request.UserName;
        result.FcmToken = request.FcmToken;

        _context.FcmTokenPairings.Update(result);
        await _context.SaveChangesAsync();

        return HttpStatusCode.OK;
    }

    public async Task<HttpStatusCode> UpdateOrCreateAsync(UpdateFcmPairingReq request)
    {
        var exists = await _context.FcmTokenPairings
            .Where(x => x.UserName == request.UserName)
            .FirstOrDefaultAsync() is not null;

        // The branch decides only whether a row is inserted or edited; the method returns OK
        // either way.
        if (exists is false)
            await CreateAsync(new CreateFcmPairingReq
            {
                UserName = request.UserName,
                FcmToken = request.FcmToken
            });
        else
            await UpdateAsync(request);

        return HttpStatusCode.OK;
    }

    public async Task<HttpStatusCode> RemoveAsync(string userName)
    {
        var result = await _context.FcmTokenPairings
            .Where(x => x.UserName == userName)
            .FirstOrDefaultAsync();

        // Removing an unknown user name reports NotFound and saves nothing.
        if (result is null)
            return HttpStatusCode.NotFound;

        _context.FcmTokenPairings.Remove(result);
        await _context.SaveChangesAsync();

        return HttpStatusCode.OK;
    }
}
