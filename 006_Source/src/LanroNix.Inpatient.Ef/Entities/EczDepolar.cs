/*
 * Entity row with an int Id, three text attributes, a string NobetciDepo, an optional
 * SabitKurumId, two DateTime? values and an optional int CalismaTipi.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EczDepolar : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }

        public string DepoAdi { get; set; }

        public string DepoIslemTuru { get; set; }

        public string DepoTuru { get; set; }

        public int? SabitKurumId { get; set; }

        public string NobetciDepo { get; set; }

        /// <summary>
        /// IsbasiSaati and IssonuSaati are full DateTime? values, and the model allows either one
        /// to be null.
        /// </summary>
        public DateTime? IsbasiSaati { get; set; }

        public DateTime? IssonuSaati { get; set; }

        public int? CalismaTipi { get; set; }
    }
}
