namespace Lanronix.SivitCare.Api.Model.Dto.Uss
{
    /// <summary>
    /// Every value is an int, so only whole numbers are held.
    /// </summary>
    public class UssBloodGasDto
    {
        public int Ph { get; set; }
        public int PaO2 { get; set; }
        public int PaCo2 { get; set; }
        public int Hco3 { get; set; }
        public int Lactate { get; set; }
        public int Glucose { get; set; }
    }
}
