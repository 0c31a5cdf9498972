/*
 * Adds no members to IScoreLogger; it only gives SAPS score logging its own type.
 */
namespace Lanronix.SivitCare.Ef.Entities.Interface.ScoreLogger;

public interface ISapsScoreLogger : IScoreLogger
{
}
