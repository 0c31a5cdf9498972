/*
 * Property marker that skips the action filter's maximum-date check.
 */
namespace Lanronix.SivitCare.Api.Model.Attribute;

[AttributeUsage(AttributeTargets.Property)]
public class IgnoreMaxDateValidationAttribute : System.Attribute
{
}
