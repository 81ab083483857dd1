using System.Text;

namespace WebCommonCtrls
{
    /// <summary>
    /// Turns a form's date format, written in the client date picker's notation (d, dd, D, DD,
    /// m, mm, M, MM, y, yy), into the .NET custom format notation. Other characters stay.
    /// </summary>
    public static class DateTimeFormatConverter
    {
        public static string ConvertDateTimeToCSVersion(string format)
        {
            if (string.IsNullOrEmpty(format))
            {
                return format;
            }
            var result = new StringBuilder(format.Length + 4);
            for (int i = 0; i < format.Length; i++)
            {
                char c = format[i];
                bool doubled = i + 1 < format.Length && format[i + 1] == c;
                switch (c)
                {
                    case 'd':
                        result.Append(doubled ? "dd" : "d");
                        break;
                    case 'D':
                        result.Append(doubled ? "dddd" : "ddd");
                        break;
                    case 'm':
                        result.Append(doubled ? "MM" : "M");
                        break;
                    case 'M':
                        result.Append(doubled ? "MMMM" : "MMM");
                        break;
                    case 'y':
                        result.Append(doubled ? "yyyy" : "yy");
                        break;
                    default:
                        result.Append(c);
                        continue;
                }
                if (doubled)
                {
                    i++;
                }
            }
            return result.ToString();
        }
    }
}
