/*
 * Entity row with Barkod, SeriNo and PartiNo strings, a required date, a required GirisDetayNo and
 * optional decimal and int fields.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EczUrunKayitQrCode : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }

        public string Barkod { get; set; }

        public string SeriNo { get; set; }

        /// <summary>
        /// SonKullanmaTarihi and GirisDetayNo are non-nullable, so an unset row reads as
        /// DateTime.MinValue and 0, not null.
        /// </summary>
        public DateTime SonKullanmaTarihi { get; set; }

        public string PartiNo { get; set; }

        public decimal GirisDetayNo { get; set; }

        public decimal? ItsDetayNo { get; set; }

        public int? CikisTur { get; set; }

        public decimal? CikisTurId { get; set; }

        /// <summary>
        /// Kullanildi is a string, not a bool; CikisTur and CikisTurId stay null until set.
        /// </summary>
        public string Kullanildi { get; set; }
    }
}
