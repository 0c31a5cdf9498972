/*
 * Records one score of a given type for a registration at a date, with its value, input and output
 * text, YatPol, and optional sepsis and septic shock results.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class ScoreReq : RaldezaDto
    {
        public int PreRegisterId { get; set; }
        public ScoreType ScoreType { get; set; }
        /// <summary>
        /// A float, so fractional scores are kept.
        /// </summary>
        public float Score { get; set; }
        /// <summary>
        /// InData and OutData are plain strings with no structure imposed here.
        /// </summary>
        public string InData { get; set; }
        public string OutData { get; set; }
        public DateTime Date { get; set; }
        public string YatPol { get; set; }
        public SepsisStatusType? SepsisStatus { get; set; }
        public SepticShockType? SepticShock { get; set; }
    }
}
