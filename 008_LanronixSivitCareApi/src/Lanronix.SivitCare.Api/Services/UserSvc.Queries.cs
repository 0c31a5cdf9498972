/*
 * Projects user rows into UserDto, linking personnel and doctor records through the national id
 * number (TcKimlikNo). Both methods return unexecuted queries for the rest of UserSvc to filter or
 * materialise.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Ef.Entities;

namespace Lanronix.SivitCare.Api.Services;

public partial class UserSvc
{
    /// <summary>
    /// Kullanıcıları personel ve doktor kayıtlarıyla (TC kimlik no üzerinden) birlikte dto'ya çevirir.
    /// </summary>
    private IQueryable<UserDto> GetUserQuery(IQueryable<Kullanici> query)
    {
        // Sorted by full name. PersonnelId and DoctorId take the first matching row found by a
        // correlated subquery, and are null when none matches. Hidden doctor rows (Goster set) are
        // skipped.
        return from k in query
            orderby k.AdSoyad
            select new UserDto
            {
                Id = k.Id,
                CitizenId = k.TcKimlikNo,
                FullName = k.AdSoyad,
                UserName = k.GirisAd,
                PersonnelId = _context.Personel.Where(p => p.TcKimlikNo == k.TcKimlikNo)
                    .Select(p => (int?)p.Id).FirstOrDefault(),
                DoctorId = _context.DoktorBilgi.Where(d => d.Tckimlikno == k.TcKimlikNo && d.Goster == null)
                    .Select(d => (int?)d.Id).FirstOrDefault()
            };
    }

    /// <summary>
    /// Kurumdaki, yoğun bakım takibi açık ve doktor kaydı olan kullanıcılar.
    /// </summary>
    private IQueryable<UserDto> DoctorQuery()
    {
        // An inner join, so users with no visible doctor record are dropped, and a user with two
        // matching doctor rows appears twice. Users are also limited to visible ones in the
        // current institution with YogunBakimTakip equal to "T". The result has no ordering.
        return from k in _context.Kullanicilar
            join d in _context.DoktorBilgi on k.TcKimlikNo equals d.Tckimlikno
            where k.Goster == null && k.SabitKurumId == _currentUserSvc.InstutionId &&
                  d.Goster == null && k.YogunBakimTakip == "T"
            select new UserDto
            {
                Id = k.Id,
                CitizenId = k.TcKimlikNo,
                FullName = k.AdSoyad,
                PersonnelId = d.PersonelId,
                UserName = k.GirisAd,
                DoctorId = d.Id
            };
    }
}
