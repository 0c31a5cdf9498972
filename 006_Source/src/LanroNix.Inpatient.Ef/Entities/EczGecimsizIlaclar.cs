/*
 * Entity row linking two barcode strings, UrunBarkodu and GecimsizUrunBarkodu, with an Aciklama
 * note and an InteractionActionType.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EczGecimsizIlaclar : RaldezaEntity, IRaldezaIntId
    {
        public string Aciklama { get; set; }

        public string GecimsizUrunBarkodu { get; set; }

        /// <summary>
        /// Not nullable, so an unset value reads as the enum's zero value, not null.
        /// </summary>
        public InteractionActionType SinirlamaTuru { get; set; }

        public int Id { get; set; }

        public string UrunBarkodu { get; set; }
    }
}
