/*
 * Holds the five Apgar sign ratings, each as its own enum type, so one rating cannot be passed
 * where another is expected.
 */
using Lanronix.Clinical.Utils.Enums;

namespace Lanronix.Clinical.Utils.Dto
{
    public class ApgarInputDto
    {
        public ActivityOrMuscleTone ActivityOrMuscleTone { get; set; }
        public Pulse Pulse { get; set; }
        public Grimace Grimace { get; set; }
        public AppearanceOrColor AppearanceOrColor { get; set; }
        public Respiration Respiration { get; set; }
    }
}
