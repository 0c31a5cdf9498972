/*
 * Declares asynchronous lookups of a user's authorization data: rights DTOs, building rights, an
 * AccessType check for a path, and group memberships as an IntListDto. Most of the interface is
 * three families of field readers. AnyTable readers take table, field and user-column names, while
 * TanimYetki and plain Yetki readers take only a field name. Each reader returns one of six
 * shapes, picked by an islem enum of matching name: IsNull and Tf as bool, Str as nullable string,
 * Int as int, EnumSet as EnumSet<T> and List as nullable List<T>. Most shapes come twice, once
 * with an explicit int userId and once without.
 */
using LanroNix.Hbys.UserAuth.Dto;
using LanroNix.Hbys.UserAuth.Enums;
using LanroNix.Utils.Types;

namespace LanroNix.Hbys.UserAuth.Services.Contracts;

/// <summary>
/// Kullanıcı yetkileri: kullanıcının ve üye olduğu grupların (KULLANICI_UYELIK) yetki alanları, servis, bina ve
/// web sayfası yetkileri.
/// </summary>
public interface IUserAuthSvc
{
    Task<KullaniciYetkiDto> GetKullaniciYetkiAsync(int? userId = null);

    Task<KullaniciYetkiTanimDto> GetKullaniciYetkiTanimAsync(int? userId = null);

    Task<ServisYetkiDto> GetServisYetkiAsync(int? userId = null);

    /// <summary>
    /// Unlike its neighbours, userId here has no default, so callers must pass it, even when it is
    /// null.
    /// </summary>
    Task<List<BinaYetkiDto>> GetKullaniciBinaYetkileriAsync(int? userId);

    Task<AccessType> CheckAccessControlAsync(string path, int? userId = null);

    Task<IntListDto> KullaniciUyeliklerAsync(int? userId = null);

    /// <summary>
    /// T appears in no parameter, so callers must name it explicitly, as in
    /// YetkiAnyTableGetirIsNullAsync&lt;int&gt;(...).
    /// </summary>
    Task<bool> YetkiAnyTableGetirIsNullAsync<T>(int userId, string tableName, string fieldName, string kullaniciFieldName, KullaniciYetkiIslemIsNull islem);

    Task<bool> YetkiAnyTableGetirTfAsync(int userId, string tableName, string fieldName, string kullaniciFieldName, KullaniciYetkiIslemTf islem);

    Task<string?> YetkiAnyTableGetirStrAsync(int userId, string tableName, string fieldName, string kullaniciFieldName, KullaniciYetkiIslemStr islem);

    Task<int> YetkiAnyTableGetirIntAsync(int userId, string tableName, string fieldName, string kullaniciFieldName, KullaniciYetkiIslemInt islem);

    /// <summary>
    /// The struct, IConvertible constraint limits T to value types such as enums. The same
    /// constraint appears on every EnumSet variant.
    /// </summary>
    Task<EnumSet<T>> YetkiAnyTableGetirEnumSetAsync<T>(int userId, string tableName, string fieldName, string kullaniciFieldName, KullaniciYetkiIslemEnumSet islem) where T : struct, IConvertible;

    Task<List<T>?> YetkiAnyTableGetirListAsync<T>(int userId, string tableName, string fieldName, string kullaniciFieldName, KullaniciYetkiIslemList islem);

    /// <summary>
    /// From here on, each AnyTable method repeats one of those above without the userId argument.
    /// </summary>
    Task<bool> YetkiAnyTableGetirIsNullAsync<T>(string tableName, string fieldName, string kullaniciFieldName, KullaniciYetkiIslemIsNull islem);

    Task<bool> YetkiAnyTableGetirTfAsync(string tableName, string fieldName, string kullaniciFieldName, KullaniciYetkiIslemTf islem);

    Task<string?> YetkiAnyTableGetirStrAsync(string tableName, string fieldName, string kullaniciFieldName, KullaniciYetkiIslemStr islem);

    Task<int> YetkiAnyTableGetirIntAsync(string tableName, string fieldName, string kullaniciFieldName, KullaniciYetkiIslemInt islem);

    Task<EnumSet<T>> YetkiAnyTableGetirEnumSetAsync<T>(string tableName, string fieldName, string kullaniciFieldName, KullaniciYetkiIslemEnumSet islem) where T : struct, IConvertible;

    Task<List<T>?> YetkiAnyTableGetirListAsync<T>(string tableName, string fieldName, string kullaniciFieldName, KullaniciYetkiIslemList islem);

    /// <summary>
    /// The TanimYetki family takes only a field name; it has no table or user-column arguments.
    /// </summary>
    Task<bool> YetkiTanimYetkiGetirIsNullAsync<T>(int userId, string fieldName, KullaniciYetkiIslemIsNull islem);

    Task<bool> YetkiTanimYetkiGetirTfAsync(int userId, string fieldName, KullaniciYetkiIslemTf islem);

    Task<string?> YetkiTanimYetkiGetirStrAsync(int userId, string fieldName, KullaniciYetkiIslemStr islem);

    Task<int> YetkiTanimYetkiGetirIntAsync(int userId, string fieldName, KullaniciYetkiIslemInt islem);

    Task<EnumSet<T>> YetkiTanimYetkiGetirEnumSetAsync<T>(int userId, string fieldName, KullaniciYetkiIslemEnumSet islem) where T : struct, IConvertible;

    Task<List<T>?> YetkiTanimYetkiGetirListAsync<T>(int userId, string fieldName, KullaniciYetkiIslemList islem);

    Task<bool> YetkiTanimYetkiGetirIsNullAsync<T>(string fieldName, KullaniciYetkiIslemIsNull islem);

    Task<bool> YetkiTanimYetkiGetirTfAsync(string fieldName, KullaniciYetkiIslemTf islem);

    Task<string?> YetkiTanimYetkiGetirStrAsync(string fieldName, KullaniciYetkiIslemStr islem);

    Task<int> YetkiTanimYetkiGetirIntAsync(string fieldName, KullaniciYetkiIslemInt islem);

    Task<EnumSet<T>> YetkiTanimYetkiGetirEnumSetAsync<T>(string fieldName, KullaniciYetkiIslemEnumSet islem) where T : struct, IConvertible;

    Task<List<T>?> YetkiTanimYetkiGetirListAsync<T>(string fieldName, KullaniciYetkiIslemList islem);

    /// <summary>
    /// In this family the IsNull variant has no userId overload; it exists only in the form further
    /// below.
    /// </summary>
    Task<bool> YetkiGetirTfAsync(int userId, string fieldName, KullaniciYetkiIslemTf islem);

    Task<string?> YetkiGetirStrAsync(int userId, string fieldName, KullaniciYetkiIslemStr islem);

    Task<int> YetkiGetirIntAsync(int userId, string fieldName, KullaniciYetkiIslemInt islem);

    Task<EnumSet<T>> YetkiGetirEnumSetAsync<T>(int userId, string fieldName, KullaniciYetkiIslemEnumSet islem) where T : struct, IConvertible;

    Task<List<T>?> YetkiGetirListAsync<T>(int userId, string fieldName, KullaniciYetkiIslemList islem);

    Task<bool> YetkiGetirIsNullAsync<T>(string fieldName, KullaniciYetkiIslemIsNull islem);

    Task<bool> YetkiGetirTfAsync(string fieldName, KullaniciYetkiIslemTf islem);

    Task<string?> YetkiGetirStrAsync(string fieldName, KullaniciYetkiIslemStr islem);

    Task<int> YetkiGetirIntAsync(string fieldName, KullaniciYetkiIslemInt islem);

    Task<EnumSet<T>> YetkiGetirEnumSetAsync<T>(string fieldName, KullaniciYetkiIslemEnumSet islem) where T : struct, IConvertible;

    Task<List<T>?> YetkiGetirListAsync<T>(string fieldName, KullaniciYetkiIslemList islem);
}
