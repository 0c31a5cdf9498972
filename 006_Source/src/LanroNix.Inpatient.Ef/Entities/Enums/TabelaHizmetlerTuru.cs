namespace LanroNix.Inpatient.Ef.Entities.Enums;

// Tabelaya eklenen hizmet talepleri 0: TransferSignageToPrescription "Tur == 0" olanları reçeteye aktarır.
public enum TabelaHizmetlerTuru
{
    Talep = 0,
    CvOrder = 1,
    NonCvOrder = 2
}
