/*
 * Holds one plain row with decimal keys and references, two nullable times, a result string and an
 * optional OrderStatus. Unlike the other classes here, it has no base class or interface, and its
 * Id is a decimal.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities;

public class OrderUygulamaAyrinti
{
    public decimal Id { get; set; }
   public decimal? YuklenenSiraNo { get; set; }
   public decimal? OrderHizmetId { get; set; }
   public DateTime? UygulamaSaati { get; set; }
   public DateTime? PlanlamaSaati { get; set; }
   public decimal? UygulayanId { get; set; }
   public string? Sonuc { get; set; }
   public decimal? ReceteNo { get; set; }
   public decimal? StokKodu { get; set; }
   public OrderStatus? Durumu { get; set; }
}
