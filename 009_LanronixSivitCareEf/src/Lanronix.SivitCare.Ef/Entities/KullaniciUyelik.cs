using LanroNix.EntityFrameworkCore.Abstractions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// Kullanıcı ile grup arasındaki bağlantıyı bulundurur
/// </summary>
[Table("KULLANICI_UYELIK")]
public class KullaniciUyelik : RaldezaEntity
{
    /// <summary>
    /// Kullanıcının Id'si
    /// </summary>
    [Column("KULLANICI_KODU", Order = 0), Display(Name = "")]
    public int KullaniciKodu { get; set; }

    /// <summary>
    /// Grubun ona karşılık gelen Id'si
    /// </summary>
    [Column("GRUP_KODU", Order = 0), Display(Name = "")]
    public int GrupKodu { get; set; }

    /// <summary>
    /// Uyeliğin bitiş zamanı
    /// </summary>
    [Column("BITIS_ZAMANI", Order = 0), Display(Name = "")]
    public DateTime? BitisZamani { get; set; }
}
