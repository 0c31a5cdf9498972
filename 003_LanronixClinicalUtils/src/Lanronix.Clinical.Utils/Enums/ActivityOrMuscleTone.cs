/*
 * Tone levels with values 0 to 2; an unset value means Active.
 */
namespace Lanronix.Clinical.Utils.Enums;

public enum ActivityOrMuscleTone
{
    Active=0,
    SomeExtremityFlexion=1,
    Limp=2
}
