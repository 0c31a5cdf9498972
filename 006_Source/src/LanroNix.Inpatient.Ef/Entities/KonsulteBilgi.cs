/*
 * Entity row with an int Id and only nullable fields besides it: ids, dates, three text fields and
 * several int codes.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class KonsulteBilgi : RaldezaEntity, IRaldezaIntId
    {
        public int? OrderUygulamaId { get; set; }

        public int Id { get; set; }

        public DateTime? MuaTarihSaat { get; set; }

        public int? YuklenenId { get; set; }

        /// <summary>
        /// IstemSebebi, KonsMuaBulgulari and KonsMuaOzeti carry no length limit in this class.
        /// </summary>
        public string IstemSebebi { get; set; }

        public string KonsMuaBulgulari { get; set; }

        public string KonsMuaOzeti { get; set; }

        /// <summary>
        /// IsteyenOnkayitId and IstenenOnkayitId are separate int? values, and nothing here
        /// requires them to differ or both to be set.
        /// </summary>
        public int? IsteyenOnkayitId { get; set; }

        public int? IstenenOnkayitId { get; set; }

        /// <summary>
        /// GelmeTarihi, CagirmaTarihi, MuaTarihSaat and IslemTarihi are independent DateTime?
        /// values, with no ordering enforced in this class.
        /// </summary>
        public DateTime? GelmeTarihi { get; set; }

        public DateTime? CagirmaTarihi { get; set; }

        public int? KonsulteTuru { get; set; }

        public int? KimlikNo { get; set; }

        public int? KonsulteEdilenDr { get; set; }

        public int? OturumKodu { get; set; }

        public int? IslemYapan { get; set; }

        public DateTime? IslemTarihi { get; set; }

        public int? ServisKodu { get; set; }

        public int? KonsulteEdenBrans { get; set; }

        public int? KonsulteEdenDoktor { get; set; }
    }
}
