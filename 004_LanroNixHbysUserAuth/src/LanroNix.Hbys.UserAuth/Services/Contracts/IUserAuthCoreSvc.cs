/*
 * Declares an internal contract of asynchronous lookups, most offered as an overload pair (one
 * parameterless, one taking a nullable user id), plus synchronous methods that reduce one
 * user-level value and a list of membership-level values, under an operation enum, to a single
 * typed result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.Hbys.UserAuth.Dto;
using LanroNix.Hbys.UserAuth.Ef.Entities;
using LanroNix.Hbys.UserAuth.Enums;
using LanroNix.Model.Dto;
using LanroNix.Utils.Types;

namespace LanroNix.Hbys.UserAuth.Services.Contracts;

internal interface IUserAuthCoreSvc
{
    Task<Kullanici> KullaniciGetirAsync();
    Task<Kullanici> KullaniciGetirAsync(int? userId);
    Task<KullaniciUyelikYetkiDto> KullaniciYetkiDtoGetirAsync(int? userId);
    /// <summary>
    /// Returns a nullable int, so callers must handle a null result.
    /// </summary>
    Task<int?> KullaniciKontrolGetirAsync(int? userId);
    Task<List<KullaniciYetkiTanim>> KullaniciYetkiTanimlarGetirAsync();
    Task<List<KullaniciYetkiTanim>> KullaniciYetkiTanimlarGetirAsync(int? userId);
    Task<List<BinaYetkiDto>> KullaniciBinaYetkiGetirAsync();
    Task<List<BinaYetkiDto>> KullaniciBinaYetkiGetirAsync(int? userId);
    Task<List<int>> KullaniciUyelikleriGetirAsync();
    Task<List<int>> KullaniciUyelikleriGetirAsync(int? userId);
    Task<List<ServisDto>> ServisleriGetirAsync(int? userId);
    Task<List<ServisDto>> YetkiliServisAltGetirAsync(int? userId);

    /// <summary>
    /// Unlike the string, int and long variants below, this one is generic over the wrapped value
    /// type while still returning bool.
    /// </summary>
    bool YetkiGetirIsNull<T>(ValueDto<T> kullaniciValue, List<ValueDto<T>> uyelikValue,
        KullaniciYetkiIslemIsNull islem);

    bool YetkiGetirTf(ValueDto<string> kullaniciValue, List<ValueDto<string>> uyelikValue,
        KullaniciYetkiIslemTf islem);

    string YetkiGetirStr(ValueDto<string> kullaniciValue, List<ValueDto<string>> uyelikValue,
        KullaniciYetkiIslemStr islem);

    int YetkiGetirInt(ValueDto<int?> kullaniciValue, List<ValueDto<int?>> uyelikValue,
        KullaniciYetkiIslemInt islem);

    /// <summary>
    /// T must be a struct implementing IConvertible, and both inputs arrive as nullable longs.
    /// </summary>
    EnumSet<T> YetkiGetirEnumSet<T>(ValueDto<long?> kullaniciValue, List<ValueDto<long?>> uyelikValue,
        KullaniciYetkiIslemEnumSet islem) where T : struct, System.IConvertible;

    /// <summary>
    /// Here the user side is also a list rather than a single ValueDto.
    /// </summary>
    List<T> YetkiGetirList<T>(List<ValueDto<T>> kullaniciValue, List<ValueDto<T>> uyelikValue,
        KullaniciYetkiIslemList islem);
}
