/*
 * Marks an item as a favorite by reference type and id, with an optional order, shortcut name and
 * config string.
 */
using System.ComponentModel.DataAnnotations;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class FavoriteReq : RaldezaDto
    {
        /// <summary>
        /// Model binding accepts any integer for an enum, so this check rejects a number that
        /// matches no defined FavoriteRefType member.
        /// </summary>
        [EnumDataType(typeof(FavoriteRefType))]
        public FavoriteRefType RefType { get; set; }

        public int RefId { get; set; }
        public int? Order { get; set; }
        public string ShortcutName { get; set; }
        public string Config { get; set; }
    }

}
