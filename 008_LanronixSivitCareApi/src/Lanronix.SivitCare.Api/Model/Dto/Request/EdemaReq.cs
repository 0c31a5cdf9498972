/*
 * Edema assessment for a pre-registration at a given date, inheriting RaldezaDto.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class EdemaReq : RaldezaDto
    {
        public int PreRegisterId { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Scale is non-nullable, so an omitted value binds as the enum's zero value, whereas
        /// SkinIntegrity and Localization bind as null.
        /// </summary>
        public EdemaScale Scale { get; set; }
        /// <summary>
        /// The property shares its name with its enum type, which C# resolves from context.
        /// </summary>
        public SkinIntegrity? SkinIntegrity { get; set; }
        public string SkinColor { get; set; }
        public EdemaLocalization? Localization { get; set; }
        public float? Height { get; set; }
        public float? Weight { get; set; }
    }
}
