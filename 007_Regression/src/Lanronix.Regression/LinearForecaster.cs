/*
 * Fits a least-squares line to a series and extends it to each whole step after the last x, up to
 * forecastEnd. The list overload numbers the points 1..n and passes them to the array overload.
 * MayContainValueRange reuses that forecast to test whether any value lands in a range.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanronix.Regression
{
  public static class LinearForecaster
  {
    public static List<double> Predict(double[] xValues, double[] yValues, int forecastEnd)
    {
      var regression = LinearRegression.Calculate(xValues, yValues);
      List<double> predictions = new List<double>();
      // Forecasting starts one past the last x, so x = 1..5 with forecastEnd 8 yields predictions
      // for 6, 7 and 8; a forecastEnd below that start returns an empty list.
      double start = xValues.LastOrDefault() + 1;
      while (start <= forecastEnd)
      {
        double y = (regression.Slope * start + regression.Intercept);
        predictions.Add(y);
        start++;
      }

      return predictions;
    }

    //yValues is y of time series,return the forecast y values
    public static List<double> Predict(List<double> yValues, int forecastEnd)
    {
      // x will be 1,2...n,prepare x array
      List<double> x = Enumerable.Range(1, yValues.Count).Select(s => (double)s).ToList();
      var xValues = x.ToArray();
      var y = yValues.ToArray();
      return Predict(xValues, y, forecastEnd);
    }
    public static bool MayContainValueRange(List<double> yValues, int forecastEnd, Range range)
    {
      var results = Predict(yValues, forecastEnd);
      // Both range bounds are inclusive.
      return results.Any((p) => p >= range.Start.Value && p <= range.End.Value);
    }
  }
}
