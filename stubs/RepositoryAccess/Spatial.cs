/*
 * Stand-in for the repository client SDK's spatial types (not served): points and multi-points written as WKT, and
 * their conversion to EWKB, the form in which an entry's geography is stored (see EntryInfo.SetGeographyData).
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Obnevio.RepositoryAccess.Spatial
{
    public class GeoPoint
    {
        public GeoPoint(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; private set; }
        public double Longitude { get; private set; }
    }

    /// <summary>A point whose X is the longitude and Y the latitude.</summary>
    public class Point2D
    {
        public Point2D(GeoPoint point)
        {
            X = point.Longitude;
            Y = point.Latitude;
        }

        public double X { get; private set; }
        public double Y { get; private set; }

        internal string Coordinates => X.ToString("R", CultureInfo.InvariantCulture) + " " + Y.ToString("R", CultureInfo.InvariantCulture);

        public override string ToString() => "POINT (" + Coordinates + ")";
    }

    public class MultiPoint
    {
        private readonly Point2D[] _Points;

        public MultiPoint(Point2D[] points)
        {
            _Points = points;
        }

        public override string ToString() => "MULTIPOINT (" + string.Join(", ", _Points.Select(p => "(" + p.Coordinates + ")")) + ")";
    }

    public static class GeoConverter
    {
        private const uint PointType = 1;
        private const uint MultiPointType = 4;
        private const uint SridFlag = 0x20000000;

        /// <summary>The little-endian EWKB, with the SRID, of a WKT POINT or MULTIPOINT.</summary>
        public static byte[] WktToEwkb(string wkt, int srid)
        {
            var match = Regex.Match(wkt ?? "", @"^\s*(POINT|MULTIPOINT)\s*\((.*)\)\s*$", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                throw new FormatException("Not a WKT point or multi-point: " + wkt);
            }
            var points = match.Groups[2].Value.Split(',').Select(p => p.Trim().Trim('(', ')').Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(c => double.Parse(c, CultureInfo.InvariantCulture)).ToArray()).ToList();
            if (points.Any(p => p.Length != 2))
            {
                throw new FormatException("A point needs two coordinates: " + wkt);
            }
            bool multi = match.Groups[1].Value.Equals("MULTIPOINT", StringComparison.OrdinalIgnoreCase);
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write((byte)1);
                writer.Write((multi ? MultiPointType : PointType) | SridFlag);
                writer.Write(srid);
                if (multi)
                {
                    writer.Write((uint)points.Count);
                }
                foreach (var point in points)
                {
                    if (multi)
                    {
                        writer.Write((byte)1);
                        writer.Write(PointType);
                    }
                    writer.Write(point[0]);
                    writer.Write(point[1]);
                }
                return stream.ToArray();
            }
        }
    }
}
