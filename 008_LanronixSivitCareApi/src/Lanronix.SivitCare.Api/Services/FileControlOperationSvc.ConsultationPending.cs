using Microsoft.EntityFrameworkCore;

namespace Lanronix.SivitCare.Api.Services;

public partial class FileControlOperationSvc
{
    /// <summary>
    /// Yatıştan istenmiş ve henüz muayenesi yapılmamış (MuaTarihSaat boş) konsültasyon var mı?
    /// </summary>
    private async Task<bool> CheckConsultationPending(int preRegisterId)
    {
        // Returns false when this pre-registration has requested no consultations.
        return await _context.KonsulteBilgi
            .AnyAsync(a => a.IsteyenOnkayitId == preRegisterId && a.MuaTarihSaat == null);
    }
}
