/*
 * Consciousness levels numbered from Uyanik = 0 to Koma = 5.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum StateOfConsciousnessType
{
    Uyanik=0,
    Konfuzyon,
    Letarji,
    Stupor,
    Vejetatif,
    Koma
}
