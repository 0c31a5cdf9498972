/*
 * Flat patient row holding identity, stay, diagnosis and connection fields. It shares many member
 * names and types with BaseReportDto but does not inherit from it.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto
{
    public class ReceivingDeviceDataPatientDto
    {
      /// <summary>
      /// YprotokolNo and the later ProtocolNo are two separate nullable members, and neither one
      /// fills the other.
      /// </summary>
      public Int32? YprotokolNo { get; set; }
      public string HastaAdi { get; set; }

      public string HastaSoyadi { get; set; }

    
      public string OdaYatak { get; set; }

    

      public string ServisAdi { get; set; }

   
        public int Id { get; set; }
        public int? RowVersion { get; set; }
        public string TcKimlikNo { get; set; }
        public string Cinsiyet { get; set; }
        public int? Yas { get; set; }
        public int? ProtocolNo { get; set; }
        public DateTime? AdmissionDate { get; set; }
        public DateTime? DischargeDate { get; set; }
        /// <summary>
        /// CountDaysInIntensiveCare, DayOfStay and ApplicationCount are non-nullable ints, so an
        /// unset value reads as 0 rather than null.
        /// </summary>
        public int CountDaysInIntensiveCare { get; set; }
        public int DayOfStay { get; set; }
        public string KabulDurumu { get; set; }
        public string HdsRcp { get; set; }
        public string TaniAdi { get; set; }
        public DateTime? ogumTarihi { get; set; }
        public int ApplicationCount { get; set; }
        public string NameOfConnectedPerson { get; set; }
        public string HastaUyumBarkod { get; set; }
        public string AkademikPersonel { get; set; }
        public string BasiYarasiDurumu { get; set; }
        /// <summary>
        /// The numeric id is nullable and separate from the BasiYarasiDurumu text above, so either
        /// one can be set without the other.
        /// </summary>
        public int? BasiYarasiDurumuId { get; set; }
    }
}
