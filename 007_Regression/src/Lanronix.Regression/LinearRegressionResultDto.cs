/*
 * Holds the fitted slope, intercept and squared correlation returned by
 * LinearRegression.Calculate.
 */
namespace Lanronix.Regression
{
  internal class LinearRegressionResultDto
  {
    public double Slope
    {
      get;
      set;
    }
    public double Intercept
    {
      get;
      set;
    }

    public double RSquared
    {
      get;
      set;
    }
  }
}
