namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto
{
    public class ReceivingDeviceDataPatientDto
    {
      public Int32? YprotokolNo { get; set; }
      public string HastaAdi { get; set; }

      public string HastaSoyadi { get; set; }

    
      public string OdaYatak { get; set; }

    

      public string ServisAdi { get; set; }

   
    }
}
