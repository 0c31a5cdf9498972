/*
 * Holds a record keyed by Id carrying optional text, an optional timestamp and two optional
 * integers, Tur and UstId.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class OrderUygulamaBilgi : RaldezaEntity, IRaldezaIntId
    {
		public int Id { get; set; }
		public string? Bilgi { get; set; }
		public DateTime? IslemTarihi { get; set; }
		public int? Tur { get; set; }
		public int? UstId { get; set; }
    }
}
