/*
 * DeathReq fields as stored, plus the id, record time, doctor and editor names, and three further
 * name strings under their own field names.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class DeathRes : DeathReq
    {
        public int Id { get; set; }
        public string DoctorFullName { get; set; }
        public string EditedNameBy { get; set; }
        public DateTime RecordTime { get; set; }
        public string NufusKagidiniImhaEdenAdSoyad { get; set; }
        public string ImhayiOnaylayanAdSoyad { get; set; }
        public string DuzenlemeyiOnaylayanAdSoyad { get; set; }
    }
}
