using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Least-squares fit of a polynomial to points.
    /// </summary>
    public static class LinearRegressionHelper
    {
        /// <summary>
        /// The coefficients c0..c[degree] of the polynomial c0 + c1 x + ... that fits the points (x[i], y[i]) best,
        /// lowest power first. Throws an ArgumentException when the lists differ in length or hold fewer points than
        /// the polynomial has coefficients.
        /// </summary>
        public static List<double> GetRegressionCoefficients(List<double> x, List<double> y, int degree)
        {
            int n = degree + 1;
            if (degree < 0 || x.Count != y.Count || x.Count < n)
            {
                throw new ArgumentException("The regression needs as many x as y values, and more points than the degree.");
            }
            // The normal equations (X^T X) c = X^T y, solved by Gaussian elimination with partial pivoting.
            var a = new double[n, n + 1];
            for (int row = 0; row < n; row++)
            {
                for (int col = 0; col < n; col++)
                {
                    a[row, col] = x.Sum(v => Math.Pow(v, row + col));
                }
                a[row, n] = x.Select((v, i) => Math.Pow(v, row) * y[i]).Sum();
            }
            for (int pivot = 0; pivot < n; pivot++)
            {
                int best = Enumerable.Range(pivot, n - pivot).OrderByDescending(r => Math.Abs(a[r, pivot])).First();
                for (int col = 0; col <= n; col++)
                {
                    double swap = a[pivot, col];
                    a[pivot, col] = a[best, col];
                    a[best, col] = swap;
                }
                if (a[pivot, pivot] == 0)
                {
                    throw new ArgumentException("The x values don't determine a polynomial of this degree.");
                }
                for (int row = 0; row < n; row++)
                {
                    if (row != pivot)
                    {
                        double factor = a[row, pivot] / a[pivot, pivot];
                        for (int col = pivot; col <= n; col++)
                        {
                            a[row, col] -= factor * a[pivot, col];
                        }
                    }
                }
            }
            return Enumerable.Range(0, n).Select(row => a[row, n] / a[row, row]).ToList();
        }
    }
}
