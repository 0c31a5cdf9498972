namespace LanroNix.Utils.Enums
{
    /// <summary>
    /// Haftanın günleri; değerleri System.DayOfWeek ile aynı (Pazar = 0).
    /// </summary>
    public enum Gunler
    {
        Pazar,
        Pazartesi,
        Sali,
        Carsamba,
        Persembe,
        Cuma,
        Cumartesi
    }
}
