/*
 * Seven organ-failure and infection flags that feed an expected-mortality estimate; each defaults
 * to false.
 */
namespace Lanronix.Clinical.Utils.Dto;

public class OdinInputDto
{
    public bool Respiratory { get; set; }
    public bool Cardiovascular { get; set; }
    public bool Renal { get; set; }
    public bool Neurologic { get; set; }
    public bool Hepatic { get; set; }
    public bool Hematologic { get; set; }
    public bool Infection { get; set; }
}
