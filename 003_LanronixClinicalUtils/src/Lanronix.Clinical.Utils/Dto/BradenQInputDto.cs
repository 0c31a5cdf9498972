/*
 * Holds the same six integer ratings as BradenInputDto plus TissuePerfusion and Physical, as a
 * separate class rather than a subclass.
 */
namespace Lanronix.Clinical.Utils.Dto
{
    public class BradenQInputDto
    {
        public int SensoryPerception { get; set; }
        public int Moisture { get; set; }
        public int Activity { get; set; }
        public int Mobility { get; set; }
        public int Nutrition { get; set; }
        public int Friction { get; set; }
        public int TissuePerfusion { get; set; }
        public int Physical { get; set; }
    }
}
