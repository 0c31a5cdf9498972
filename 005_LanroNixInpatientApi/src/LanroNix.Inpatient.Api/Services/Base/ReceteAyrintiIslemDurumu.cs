namespace LanroNix.Inpatient.Api.Services.Base;

/// <summary>
/// Reçete ayrıntısının istem durumu, uygulanma sayısı ve order türü (OrderBaseSvc'de işlem görmüş order kontrolü).
/// </summary>
public class ReceteAyrintiIslemDurumu<T1, T2, T3>
{
    /// <summary>
    /// Plain read-only holder: the three values are kept exactly as passed and cannot change
    /// afterwards.
    /// </summary>
    public ReceteAyrintiIslemDurumu(T1 istemYapildi, T2 uygulandi, T3 orderTuru)
    {
        IstemYapildi = istemYapildi;
        Uygulandi = uygulandi;
        OrderTuru = orderTuru;
    }

    public T1 IstemYapildi { get; }
    public T2 Uygulandi { get; }
    public T3 OrderTuru { get; }
}
