/*
 * Adds no members to IScoreLogger; it only gives APACHE score logging its own type.
 */
namespace Lanronix.SivitCare.Ef.Entities.Interface.ScoreLogger;

public interface IApacheScoreLogger : IScoreLogger
{
}
