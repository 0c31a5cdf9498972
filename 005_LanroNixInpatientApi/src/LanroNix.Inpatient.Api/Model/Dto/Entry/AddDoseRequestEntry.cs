using LanroNix.Inpatient.Api.Model.Dto.Base;
using System.Collections.Generic;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class AddDoseRequestEntry
    {
        public AddDoseRequestEntry()
        {
            // Starts empty rather than null, so callers can add to it or iterate it directly.
            // OrderUrunBilgi has no such default.
            BirlikteOrderUrunBilgi = new List<OrderUrunBilgi>();
        }
        /// <summary>
        /// İlaçı aparken kontrollerde işlem yapmak gerekiyorsa boş gönderilebilir.
        /// </summary>
        public OrderUrunBilgi OrderUrunBilgi { get; set; }
        public int VisitId { get; set; }
        public int OrderId { get; set; }
        /// <summary>
        /// Bir Order birlikte uygulanacak ürünlere sahip ise sadece bunlar buraya işaretlenir. Geri kalan sadece doze eklenir.
        /// İşlemlerde hata olursa eklenen ve birlikte uygulanan dozeların hepsi geri alınır.
        /// </summary>
        public List<OrderUrunBilgi> BirlikteOrderUrunBilgi { get; set; }
    }
}
