/*
 * Pressure sore follow-up results numbered 0 to 2, so an unset field reads as Healed.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum PressureSoresResult { Healed, PartiallyHealed, NoChange };
