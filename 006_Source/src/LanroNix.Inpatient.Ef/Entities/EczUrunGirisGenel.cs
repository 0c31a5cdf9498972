/*
 * Entity row with an int Id, nullable DepoNo, KimlikNo, ProtokolNo and Yil, and two string fields.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EczUrunGirisGenel : RaldezaEntity, IRaldezaIntId
    {
        public int? DepoNo { get; set; }

        public string GeldigiFasil { get; set; }

        public int? KimlikNo { get; set; }

        public int? ProtokolNo { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// YatPol and GeldigiFasil are plain strings, and this class places no limit on their
        /// values.
        /// </summary>
        public string YatPol { get; set; }

        public int? Yil { get; set; }
    }
}
