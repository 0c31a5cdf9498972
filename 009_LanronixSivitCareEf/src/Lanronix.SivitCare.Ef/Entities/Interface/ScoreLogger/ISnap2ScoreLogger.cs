/*
 * Adds no members to IScoreLogger; it only gives SNAP-II score logging its own type.
 */
namespace Lanronix.SivitCare.Ef.Entities.Interface.ScoreLogger;

public interface ISnap2ScoreLogger : IScoreLogger
{
}
