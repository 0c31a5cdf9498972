/*
 * Reads program constants by name as bool, int or string; the bool and int reads also have
 * overloads that take a default value.
 */
namespace LanroNix.Inpatient.Api.Services.Contracts
{
    public interface IPConstantsSvc
    {
        bool GetProgConstBool(string name);
        bool GetProgConstBool(string name, bool defaultValue);
        int GetProgConstInt(string name);
        int GetProgConstInt(string name, int defaultValue);
        string GetProgConstString(string name);
    }
}
