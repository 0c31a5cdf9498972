using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response;

public class UserVitalFavoriteRes : RaldezaDto
{
    /// <summary>
    /// IsChecked and CheckedDate are nullable, so a null IsChecked is distinct from false. UserId
    /// is required while TransactionUserId is optional.
    /// </summary>
    public int Id { get; set; }
    /// <summary>
    /// Kullanıcı Adı
    /// </summary>
    public string TransactionUser { get; set; }

    /// <summary>
    /// Kullanıcı Id
    /// </summary>
    public int? TransactionUserId { get; set; }

    /// <summary>
    /// Kullanıcının kaydettiği tarih
    /// </summary>
    public DateTime? TransactionDate { get; set; }

    /// <summary>
    /// Kulanıcı Id
    /// </summary>
    public int UserId { get; set; }

    /// <summary>
    /// Vital Definition Tablosu
    /// </summary>
    public int VitalDefId { get; set; }

    /// <summary>
    /// Favori mi değil mi
    /// </summary>
    public bool? IsChecked { get; set; }

    /// <summary>
    /// Favorilere eklenen tarih 
    /// </summary>
    public DateTime? CheckedDate { get; set; }




}
