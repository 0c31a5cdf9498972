using System;
using LanroNix.Utils.Extensions;

namespace Lanronix.SivitCare.Api.Utils.Extensions;

public static class DatetimeExtension
{
    /// <summary>
    /// This function calculates age
    /// <param name="birthDate"></param>
    /// <param name="now">It can be null , If it is null, It calculates from today's date,
    ///                   eğer birşey yollanırsa verilen değere göre yaş hesaplıyor. </param>
    /// <param name="usteYuvarla"></param>
    /// <returns>age</returns>
    /// </summary>
    public static int AgeCalculate(this DateTime birthDate, DateTime now, bool usteYuvarla = false)
    {
        return DateTimeExtensions.YasHesapla(birthDate, now, usteYuvarla);
    }
    public static (DateTime, DateTime) StartEndOfDays (this DateTime date)
    {
        var basDate = date.StartOfDay();
        var endDate = date.EndOfDay();

        return (basDate, endDate);
    }
    /// <summary>
    /// Returns the given time and the time 23 hours later, not the end of the day. For example,
    /// 08:00 gives 08:00 through 07:00 the next day.
    /// </summary>
    public static (DateTime, DateTime) IcuDateFormat (this DateTime date)
    {
        var basDate = date;
        var endDate =  date.AddHours(23);
        
        return (basDate, endDate);
    }
}
