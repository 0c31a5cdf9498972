namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Requests
{
    /// <summary>
    /// Kontrol formundaki kayıtları bu sınıfla tanımlıyoruz
    /// </summary>
    public class IcFollowUpRoolBackDtoReq
    {
        /// <summary>
        /// AnaTablo PatientRequestId
        /// </summary>
        public int preRequestId { get; set; }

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
