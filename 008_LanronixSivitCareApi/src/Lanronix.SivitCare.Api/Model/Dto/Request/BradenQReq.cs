namespace Lanronix.SivitCare.Api.Model.Dto.Request;

/// <summary>
/// Item scores for a Braden-style pressure sore assessment, one int per item. This class holds no
/// total and does not derive from RaldezaDto.
/// </summary>
public class BradenQReq
{
    /// <summary>
    /// Duyusal Algı
    /// </summary>
    public int SensoryPerception { get; set; }

    /// <summary>
    /// Nem
    /// </summary>
    public int Moisture { get; set; }

    /// <summary>
    /// Aktivite
    /// </summary>
    public int Activity { get; set; }

    /// <summary>
    /// Hareketlilik
    /// </summary>
    public int Mobility { get; set; }

    /// <summary>
    /// Beslenme
    /// </summary>
    public int Nutrition { get; set; }

    /// <summary>
    /// Sürtünme Ve Sıyrılma
    /// </summary>
    public int Friction { get; set; }

    /// <summary>
    /// Doku Perfüzyonu Ve Oksijenasyon
    /// </summary>
    public int TissuePerfusion { get; set; }

    /// <summary>
    /// Vücut Ağırlık Indeksi
    /// </summary>
    public int Physical { get; set; }
}
