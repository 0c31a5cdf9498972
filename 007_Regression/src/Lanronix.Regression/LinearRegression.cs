/*
 * Computes the least-squares slope and intercept and the squared Pearson correlation in one pass
 * of running sums over paired x and y values.
 */
using System;

namespace Lanronix.Regression
{
  internal static class LinearRegression
  {
    public static LinearRegressionResultDto Calculate(double[] xVals, double[] yVals)
    {
      if (xVals.Length != yVals.Length)
      {
        throw new ArgumentException("Input values should be with the same length.xVals,yVals");
      }

      double sumOfX = 0;
      double sumOfY = 0;
      double sumOfXSq = 0;
      double sumOfYSq = 0;
      double sumCodeviates = 0;

      for (var i = 0; i < xVals.Length; i++)
      {
        var x = xVals[i];
        var y = yVals[i];
        sumCodeviates += x * y;
        sumOfX += x;
        sumOfY += y;
        sumOfXSq += x * x;
        sumOfYSq += y * y;
      }

      var count = xVals.Length;
      // ssX is the sum of squared deviations of x; when all x are equal it is zero, and the slope
      // becomes infinite or NaN instead of throwing.
      var ssX = sumOfXSq - ((sumOfX * sumOfX) / count);

      var rNumerator = (count * sumCodeviates) - (sumOfX * sumOfY);
      var rDenom = (count * sumOfXSq - (sumOfX * sumOfX)) * (count * sumOfYSq - (sumOfY * sumOfY));
      var sCo = sumCodeviates - ((sumOfX * sumOfY) / count);

      var meanX = sumOfX / count;
      var meanY = sumOfY / count;
      var dblR = rNumerator / Math.Sqrt(rDenom);

      var result = new LinearRegressionResultDto
      {
        RSquared = dblR * dblR,
        Intercept = meanY - ((sCo / ssX) * meanX),
        Slope = sCo / ssX
      };

      return result;
    }
  }
}
