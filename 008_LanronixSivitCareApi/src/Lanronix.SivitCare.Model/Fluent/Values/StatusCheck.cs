namespace Lanronix.SivitCare.Model.Fluent.Values;

/// <summary>
/// Onay kutusu değerleri (AnamnesisRes.IsChecked: 1 işaretli, 0 işaretsiz).
/// </summary>
public static class StatusCheck
{
    public const int No = 0;
    public const int Yes = 1;
}
