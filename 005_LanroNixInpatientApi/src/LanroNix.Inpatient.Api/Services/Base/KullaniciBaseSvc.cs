/*
 * Base for services that tag the database context with the current user's session, then work out
 * which order operation permissions that user holds. The constructor passes the user's session id,
 * module code, username and institution id to PostgreDbSetSession. OrderIslemYetkisi collects the
 * user's group ids plus the user's own id, then loads permission definitions for those ids and
 * gathers their OrderYetki values as IslemYetkiTuru.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Inpatient.Api.Constants;
using LanroNix.Inpatient.Api.Extensions;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using Microsoft.EntityFrameworkCore;

namespace LanroNix.Inpatient.Api.Services.Base;

public abstract class KullaniciBaseSvc : Disposable
{
    protected readonly ILogger<StoreSvc> _logger;
    protected readonly InpatientContext _context;
    protected readonly ICurrentUserSvc _currentUser;
    protected readonly IPConstantsSvc _pConstantsSvc;
    protected KullaniciBaseSvc(ILogger<StoreSvc> logger, InpatientContext context,
        ICurrentUserSvc currentUser, IPConstantsSvc pConstantsSvc)
    {
        _logger = logger;
        _context = context;
        _currentUser = currentUser;
        _pConstantsSvc = pConstantsSvc;
        // Done in the constructor, before any derived service queries through _context.
        _context.PostgreDbSetSession(_currentUser.Sid, inpatientConstants.ModuleCode, _currentUser.Username,
            _currentUser.InstutionId);
    }

    private List<int> KullaniciUyelikleriGetir()
    {
        List<int>? liste = (
            from ku in _context.KullaniciUyelik
            join k in _context.Kullanicilar on ku.GrupKodu equals k.Id
            where k.Turu == 1 && ku.Id == _currentUser.UserId
            select k.Id).ToList();


        // The user's own id is added so permissions defined directly on the user count with group
        // ones; groups [7, 9] for user 42 give [7, 9, 42].
        liste.Add(_currentUser.UserId);

        return liste;
    }

    internal List<IslemYetkiTuru> OrderIslemYetkisi()
    {
        var list = new List<IslemYetkiTuru>();


        var lUyelikler = KullaniciUyelikleriGetir();

        var yetkiTanimlari = _context.KullaniciYetkiTanimlari.Where(p => lUyelikler.Contains(p.Id));

        var yetkiList = yetkiTanimlari.Select(s => new { s.OrderYetki }).ToList();
        foreach (var item in yetkiList)
        {
            // Each definition's OrderYetki is cast to decimal? and expanded by GetEnumSet into
            // IslemYetkiTuru values, all merged into one list.
            list.AddList(((decimal?)item.OrderYetki).GetEnumSet<IslemYetkiTuru>());
        }

        return list;
    }
}
