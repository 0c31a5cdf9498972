namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses
{
    /// <summary>
    /// All three fields are nullable. Null means no value was returned, not zero or
    /// DateTime.MinValue.
    /// </summary>
    public class IcFollowUpRoolBackDtoRes
    {
      /// <summary>
        /// AnaTablo CikisOturumKodu
        /// </summary>
        public int? CikisOturumKodu { get; set; } 

        /// <summary>
        /// AnaTablo CikisIslemYapan
        /// </summary>
        public int? CikisIslemYapan { get; set; }

        /// <summary>
        /// AnaTablo CikisTarihi
        /// </summary>
        public DateTime? CikisTarihi { get; set; }
    }


}
