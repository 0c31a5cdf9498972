/*
 * Input for drug dose checks: product, protocol and order keys, with a float dose, integer age and
 * identity number.
 */
namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class GirisIlacDozKontrolleri
    {
        
        public decimal UrunSiraNo { get; set; }

        public decimal ProtokolNo { get; set; }

        public decimal OrderSiraNo { get; set; }

        public string YatPol { get; set; }

        public float Doz { get; set; }

        public int Yas { get; set; }

        public decimal KimlikNo { get; set; }
        
    }
}
