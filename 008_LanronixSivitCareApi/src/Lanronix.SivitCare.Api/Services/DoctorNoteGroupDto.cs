/*
 * Plain data holder with two nullable values, PreRegisterId and NotSecimi, both null by default.
 */
namespace Lanronix.SivitCare.Api.Services
{
    public class DoctorNoteGroupDto
    {
        public int? PreRegisterId { get; set; }
        public long? NotSecimi { get; set; }
    }
}
