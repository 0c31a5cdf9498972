/*
 * Unit tests for LinearForecaster, which fits a least-squares line to a series and predicts values
 * for each x after the last known one, up to the given limit. When no x values are given, x runs
 * 1, 2, 3 and so on.
 */
using Lanronix.Regression;
using Xunit;

namespace Backend.Tests.Utils;

public class ForecasterTests
{
    [Fact]
    public void Predict_ExtendsTheLeastSquaresLineOfATimeSeries()
    {
        // x = 1..4; least squares gives slope 1.96, intercept 1.1
        var y = new List<double> { 3.1, 4.9, 7.1, 8.9 };

        var predictions = LinearForecaster.Predict(y, 7);

        Assert.Equal(3, predictions.Count); // x = 5, 6, 7
        // For x = 5, the prediction is 1.1 + 1.96 × 5 = 10.9, and each later x adds 1.96.
        Assert.Equal(new[] { 10.9, 12.86, 14.82 }, predictions.Select(p => Math.Round(p, 2)));
    }

    [Fact]
    public void Predict_UsesTheGivenXValuesAndStartsAfterTheLastOne()
    {
        // The fit is y = 1 + 0.5x, so x = 5, 6 and 7 give 3.5, 4.0 and 4.5. With limit 4, no x
        // follows the last one.
        var predictions = LinearForecaster.Predict(new double[] { 0, 2, 4 }, new double[] { 1, 2, 3 }, 7);

        Assert.Equal(new[] { 3.5, 4.0, 4.5 }, predictions);
        Assert.Empty(LinearForecaster.Predict(new double[] { 0, 2, 4 }, new double[] { 1, 2, 3 }, 4));
    }

    [Theory]
    [InlineData(12, 14, true)]   // 11 and 13 are forecast for x = 5, 6
    [InlineData(14, 20, false)]
    [InlineData(0, 9, false)]    // the known values themselves are not forecast
    public void MayContainValueRange_AsksWhetherAForecastFallsInTheRange(int start, int end, bool expected)
    {
        var y = new List<double> { 3, 5, 7, 9 };

        // Against x = 1..4, the series fits y = 1 + 2x, and limit 6 forecasts only x = 5 and 6.
        Assert.Equal(expected, LinearForecaster.MayContainValueRange(y, 6, start..end));
    }

    [Fact]
    public void Predict_RejectsSeriesOfDifferentLength()
    {
        Assert.Throws<ArgumentException>(() => LinearForecaster.Predict(new double[] { 1, 2 }, new double[] { 1 }, 5));
    }
}
