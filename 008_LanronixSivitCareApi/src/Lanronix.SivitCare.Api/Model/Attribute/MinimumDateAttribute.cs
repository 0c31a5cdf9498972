/*
 * Property marker that skips the action filter's minimum-date check.
 */
using System;

namespace Lanronix.SivitCare.Api.Model.Attribute;

[AttributeUsage(AttributeTargets.Property)]
public class IgnoreMinDateValidationAttribute : System.Attribute
{
}
