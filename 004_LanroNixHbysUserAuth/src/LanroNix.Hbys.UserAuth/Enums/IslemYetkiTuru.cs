namespace LanroNix.Hbys.UserAuth.Enums;

// ReSharper disable once InconsistentNaming
public enum IslemYetkiTuru
{ 
    /// <summary>
    /// The values are implicit: Gorur 0, Ekler 1, Gunceller 2, Siler 3.
    /// </summary>
    Gorur,
    Ekler,
    Gunceller,
    Siler
}
