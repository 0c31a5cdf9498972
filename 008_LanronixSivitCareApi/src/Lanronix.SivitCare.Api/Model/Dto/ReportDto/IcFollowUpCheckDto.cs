using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses;
using Lanronix.SivitCare.Ef.Entities;

namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto
{
    /// <summary>
    /// //Yatırılmış hastalarında anaTablodaki kayıt ile HBYS'deki Ana Tablodaki kayıt aynı olmalıdır!!!
    /// </summary>
    public class IcFollowUpCheckDto
    {
        public int PreRegisterId { get; set; }
        public int CikisOturumKodu { get; set; }
        public int IslemYapanId { get; set; }
        /// <summary>
        /// This is non-nullable, so an omitted CikisTarihi stays DateTime.MinValue rather than
        /// null, unlike in IcFollowUpRoolBackDtoRes.
        /// </summary>
        public DateTime CikisTarihi { get; set; }
    }

 
}
