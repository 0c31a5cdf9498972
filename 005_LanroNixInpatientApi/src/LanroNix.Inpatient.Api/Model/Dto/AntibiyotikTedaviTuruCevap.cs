using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Api.Model.Dto
{
    /// <summary>
    /// Both members are non-nullable, so an unanswered reply reads as false and the enum's zero
    /// member.
    /// </summary>
    public class AntibiyotikTedaviTuruCevap
    {
        /// <summary>
        /// Demo olarak basit tedavi sorusu gösterilir
        /// </summary>
        public bool EhuOnayIste { get; set; }

        /// <summary>
        /// Antibiyotik tedavi türü soruda .net framework deki gibi mı
        /// Yoksa EhuOnayIste true mu derse göster.
        /// </summary>
        public AntibiyotikTedaviTuru AntibiyotikTedaviTuru { get; set; }
    }
}
