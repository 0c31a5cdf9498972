/*
 * Working-hours rule: optional start and end times plus a set of days. The days are stored as an
 * Int64 and exposed as an EnumSet of Gunler through a wrapper property. KuralBilgi.MesaiBilgileri
 * holds one.
 */
using LanroNix.Utils;
using LanroNix.Utils.Enums;
using LanroNix.Utils.Types;
using System;
using System.Runtime.Serialization;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet
{
    public class MesaiKural
    {
        public MesaiKural()
        {
            // The start and end times begin as null and the day value as 0, so a new instance
            // carries no hours and a zero day value.
            MesaiBaslangicSaati = null;
            MesaiBitisSaati = null;
            MesaiGunleri_ = 0;
        }

        public DateTime? MesaiBaslangicSaati { get; set; }
        public DateTime? MesaiBitisSaati { get; set; }
        /// <summary>
        /// MesaiGunleri_ is the only stored day state. Serializers see this Int64.
        /// </summary>
        public Int64 MesaiGunleri_ { get; set; }
        /// <summary>
        /// Serializers that honour IgnoreDataMember skip this wrapper, so only MesaiGunleri_ is
        /// written. Each get builds a new EnumSet from the Int64, and each set stores
        /// value.GetValue() back into it.
        /// </summary>
        [IgnoreDataMember]
        public EnumSet<Gunler> MesaiGunleri { get => new EnumSet<Gunler>(MesaiGunleri_); set => MesaiGunleri_ = value.GetValue(); }
    }
}
