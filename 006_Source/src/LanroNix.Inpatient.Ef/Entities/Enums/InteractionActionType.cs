/*
 * Declares no members, so every value of this type is unnamed, 0 included.
 */
namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum InteractionActionType
{
}
