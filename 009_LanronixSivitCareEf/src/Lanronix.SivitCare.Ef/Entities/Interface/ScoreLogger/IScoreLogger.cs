namespace Lanronix.SivitCare.Ef.Entities.Interface.ScoreLogger;

/// <summary>Hesaplanan skoru hastanın APACHE_SKORLAMA satırına yazar, eski değeri APACHE_SKORLAMA_ALT'a saklar.</summary>
public interface IScoreLogger
{
    /// <summary>
    /// Receives both the scoring row to update and the newly computed score.
    /// </summary>
    Task AddScoreLog(ApacheScore entity, Score score);
}
