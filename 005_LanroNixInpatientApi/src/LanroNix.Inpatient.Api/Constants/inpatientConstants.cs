/*
 * Holds two shared compile-time constants: a string and an integer.
 */
namespace LanroNix.Inpatient.Api.Constants
{
    public static class inpatientConstants
    {
        public const string Demo = "Demo";
        public const Int32 ModuleCode = 1001114;
    }
}
