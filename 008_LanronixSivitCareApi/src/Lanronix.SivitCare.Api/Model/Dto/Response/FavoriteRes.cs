/*
 * A user shortcut in which RefType and RefId together point to the referenced item. Config holds
 * that item's settings as a string.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class FavoriteRes : RaldezaDto
    {
        public int Id { get; set; }
        public FavoriteRefType RefType { get; set; }
        public int RefId { get; set; }
        public string ShortcutName { get; set; }
        public string Config { get; set; }
    }
}
