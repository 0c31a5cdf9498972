/*
 * Adds no members to IScoreLogger; it only gives CASUS score logging its own type.
 */
namespace Lanronix.SivitCare.Ef.Entities.Interface.ScoreLogger;

public interface ICasusScoreLogger : IScoreLogger
{
}
