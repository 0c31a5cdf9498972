/*
 * Entity row mixing text fields with nullable int codes under an int Id, derived from
 * RaldezaEntity.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class DoktorBilgileri : RaldezaEntity, IRaldezaIntId
    {
        public string Adsoyad { get; set; }

        public int? Bransi { get; set; }

        public int? Goster { get; set; }

        public int? SabitKurumId { get; set; }

        public int Id { get; set; }

        public string TcKimlikNo { get; set; }

        public string Unvan { get; set; }

        /// <summary>
        /// EhuOnayiVerebilir and its MesaiDisi variant are strings, not bools, so a check must
        /// compare the stored text exactly, and null is a separate case.
        /// </summary>
        public string EhuOnayiVerebilir { get; set; }

        public string EhuOnayiVerebilirMesaiDisi { get; set; }

        public string DoktorTescilNo { get; set; }
    }
}
