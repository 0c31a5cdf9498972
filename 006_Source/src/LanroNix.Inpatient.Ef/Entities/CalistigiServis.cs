/*
 * Entity with an integer key beside four nullable integer columns, so a row can be saved with
 * DoktorId or any Gorev column left null.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Interfaces;
namespace LanroNix.Inpatient.Ef.Entities
{
    public class CalistigiServis:RaldezaEntity,IRaldezaIntId
    {
        public int Id { get; set; }
        public int? DoktorId { get; set; }
        public int? GorevServis { get; set; }
        public int? GorevServisAlt { get; set; }
        public int? GorevYeri { get; set; }
    }
}
