using System.ComponentModel;

namespace Lanronix.SivitCare.Api.Middleware.Permission.Enums;

/// <summary>
/// Yetki anahtarının işlem kısmı: permissions.{perm}:{description}
/// </summary>
public enum CrudType
{
    [Description("view")] View,
    [Description("create")] Create,
    [Description("edit")] Edit,
    [Description("delete")] Delete
}
