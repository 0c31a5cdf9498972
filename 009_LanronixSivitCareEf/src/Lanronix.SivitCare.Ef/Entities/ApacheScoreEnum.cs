namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// APACHE_SKORLAMA_ALT.TUR: APACHE_SKORLAMA satırındaki eski skor değerinin türü. 4-6 ve 8-11 SAPS, SOFA, SNAP-II
/// ve PRISM kaydedicilerinde sayı olarak yazılıdır.
/// </summary>
public enum ApacheScoreEnum
{
    /// <summary>
    /// Loggers cast these to int, so renumbering misreads values already written.
    /// </summary>
    Apache = 1,
    BeklenenOran = 2,
    BeklenenOranDuzeltilmis = 3,
    Casus = 7,
    Pelod = 12,
    PelodBeklenenOlumOrani = 13,
    Euroscore = 14
}
