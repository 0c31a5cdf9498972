/*
 * Attribute for fields that pairs an input Type and an output Type with a JobType and a
 * TriggerTimeType. The last two are nested in IcJob and brought into scope by the using static
 * directive. All four values are fixed at construction.
 */
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;

namespace Lanronix.SivitCare.Ef.Entities.Attribute;
[AttributeUsage(AttributeTargets.Field)]
public class ScoreTypeAttribute : System.Attribute
{ 
    public ScoreTypeAttribute(Type inType, Type outType, JobType jobType, TriggerTimeType timeType)
    {
        InType = inType;
        OutType = outType;
        JobType = jobType;
        TriggerTimeType = timeType;
    }
    public Type InType { get; }
    public Type OutType { get; }
    public JobType JobType { get; }
    public TriggerTimeType TriggerTimeType { get; }
    
}
