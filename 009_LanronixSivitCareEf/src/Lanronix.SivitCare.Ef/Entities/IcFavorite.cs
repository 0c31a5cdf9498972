using LanroNix.Model.Interfaces;

using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class IcFavorite : LanroNix.EntityFrameworkCore.Abstractions.RaldezaEntity, IRaldezaIntId
{
    /// <summary>
    /// Kullanıcı
    /// </summary>
    public int UserId { get; set; }

    /// <summary>
    /// Favorideki ana bilginin tipi
    /// </summary>
    public FavoriteRefType RefType { get; set; }

    /// <summary>
    /// Favorideki ana bilgi Id'si
    /// </summary>
    public int RefId { get; set; }

    /// <summary>
    /// Sıralama bilgisi
    /// </summary>
    public int? Order { get; set; }

    /// <summary>
    /// Kısayol ismi
    /// </summary>
    public string ShortcutName { get; set; }
    /// <summary>
    /// Stored as a plain string. This class gives it no structure.
    /// </summary>
    public string Config { get; set; }

    /// <summary>
    /// RefType and RefId must be read together, because the same RefId can appear under different
    /// types.
    /// </summary>
    public int Id { get; set; }
}
