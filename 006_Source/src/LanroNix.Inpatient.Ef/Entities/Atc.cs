/*
 * Plain entity with an integer key required by IRaldezaIntId and mostly string columns. The only
 * typed columns are a nullable RecipeType, SgkReceteTuru, and a nullable integer, Goster.
 * InpatientContext exposes it through its Atc set.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Interfaces;
namespace LanroNix.Inpatient.Ef.Entities
{
    public class Atc : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }
        public string Adi { get; set; }
        public string BarkodNo { get; set; }
        public string EtkinMaddeKodu { get; set; }
        public RecipeType? SgkReceteTuru { get; set; }
        public int? Goster { get; set; }
        public string EtkenMadde { get; set; }
        public string IlacJenerikKodu { get; set; }
        public string HasAktifPasif { get; set; }
        public string YatanOdenme { get; set; }

    }


}
