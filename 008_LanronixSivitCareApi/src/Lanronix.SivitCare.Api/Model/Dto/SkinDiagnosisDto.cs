/*
 * Skin diagnosis with a pressure-sore value, date, protocol number, description and user. The skin
 * types are held as a single number.
 */
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class SkinDiagnosisDto:RaldezaDto
    {
        public int Id { get; set; }
        public int? PressureSores { get; set; }
        public DateTime? Date { get; set; }
        public int ProtocolNo { get; set; }
        /// <summary>
        /// ValueNumber is internal, so only this assembly can set it. Value is rebuilt from it by
        /// EnumExtension.GetEnumList on every read.
        /// </summary>
        internal long? ValueNumber { get; set; }
        public List<SkinType> Value => EnumExtension.GetEnumList<SkinType>(ValueNumber);
        public string ValueDescription { get; set; }
        public string User { get; set; }
    }
}
