/*
 * Response record in which each finding is a Sol and Sag pair of nullable ints. Either member of a
 * pair can be left unset on its own.
 */
using System;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class GozDegerlendirmeRes : RaldezaDto
    {
        public int Id { get; set; }
        public int? SolPupilSkalasi { get; set; }
        public int? SagPupilSkalasi { get; set; }
        public int? SolIsikRefleksi { get; set; }
        public int? SagIsikRefleksi { get; set; }
        public int? SolIzokorik { get; set; }
        public int? SagIzokorik { get; set; }
        public int? SolAnizokorik { get; set; }
        public int? SagAnizokorik { get; set; }
        public int? SolMiyotik { get; set; }
        public int? SagMiyotik { get; set; }
        public int? SolDilate { get; set; }
        public int? SagDilate { get; set; }
        public int? SolFixDilate { get; set; }
        public int? SagFixDilate { get; set; }
        public int? SolLaterealizasyon { get; set; }
        public int? SagLaterealizasyon { get; set; }
        /// <summary>
        /// OnkayitSirano is a nullable decimal rather than an int.
        /// </summary>
        public decimal? OnkayitSirano { get; set; }
        /// <summary>
        /// KayitTarihi is nullable, so a row can come back without a date.
        /// </summary>
        public DateTime? KayitTarihi { get; set; }



    }
}
