/*
 * Orders strings the way people read them: runs of digits compare by their number, other text
 * compares without regard to case.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    public class NaturalComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            if (x == null || y == null)
            {
                return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
            }
            var xs = Regex.Split(x, "([0-9]+)");
            var ys = Regex.Split(y, "([0-9]+)");
            for (int i = 0; i < Math.Min(xs.Length, ys.Length); i++)
            {
                int result = decimal.TryParse(xs[i], out var xn) && decimal.TryParse(ys[i], out var yn)
                    ? xn.CompareTo(yn)
                    : string.Compare(xs[i], ys[i], StringComparison.OrdinalIgnoreCase);
                if (result != 0)
                {
                    return result;
                }
            }
            return xs.Length.CompareTo(ys.Length);
        }
    }
}
