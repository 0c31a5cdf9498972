using System;

namespace LanroNix.AspNetCore.Hbys.Attributes;

/// <summary>
/// Controller ve Action seviyesinde bu attribute belirtildiğinde kullanıcının modül yetkisi kontrol edilmez
/// Genellikle Autocomplete, Description vb ihtiyaçlar için kullanılır 
/// </summary>
public class HbysDontCheckModulePermissions : Attribute
{
}
