using System;
using System.Collections.Generic;
using System.Linq;

namespace MatchThree
{
    /// <summary>
    /// A cell of a map indexed [Col, Row]. TotalCols and TotalRows are the size of the board in
    /// play, 18 by 18 for the default nUnit 9.
    /// </summary>
    [Serializable]
    public class Point
    {
        public static int TotalCols = 18;
        public static int TotalRows = 18;

        public int Col;
        public int Row;
    }

    /// <summary>
    /// A cell of a hex map whose odd rows sit half a cell to the right.
    /// </summary>
    [Serializable]
    public class HexaPoint : Point
    {
        public HexaPoint(int col, int row)
        {
            Col = col;
            Row = row;
        }

        public bool OutOfRange<T>(T[,] map)
        {
            return map.OutOfRange(this);
        }

        /// <summary>
        /// The up to six neighbours that lie in the map. On the rows above and below, an even row
        /// touches Col - 1 and Col, an odd row Col and Col + 1.
        /// </summary>
        public List<HexaPoint> Adjacents<T>(T[,] map)
        {
            var left = Col - 1 + (Row & 1);
            var near = new List<HexaPoint>
            {
                new HexaPoint(Col - 1, Row), new HexaPoint(Col + 1, Row),
                new HexaPoint(left, Row - 1), new HexaPoint(left + 1, Row - 1),
                new HexaPoint(left, Row + 1), new HexaPoint(left + 1, Row + 1)
            };
            return near.FindAll(x => !x.OutOfRange(map));
        }
    }

    [Flags]
    public enum PointDirection
    {
        None = 0,
        Left = 1,
        Right = 2,
        UpLeft = 4,
        UpRight = 8,
        DownLeft = 16,
        DownRight = 32
    }

    public static class PointExtensions
    {
        /// <summary>
        /// An index on the board in play, TotalCols wide.
        /// </summary>
        public static Point ToPoint(this int v)
        {
            return v.ToPoint(Point.TotalCols, Point.TotalRows);
        }

        public static Point ToPoint(this int v, int cols, int rows)
        {
            return new Point { Col = v % cols, Row = v / cols };
        }

        /// <summary>
        /// Every caller passes false, and the flag changes nothing.
        /// </summary>
        public static HexaPoint CloneHexa(this Point point, bool flag)
        {
            return new HexaPoint(point.Col, point.Row);
        }

        public static void Populate<T>(this T[,] map, T value)
        {
            for (var i = 0; i < map.GetLength(0); i++)
            {
                for (var j = 0; j < map.GetLength(1); j++)
                {
                    map[i, j] = value;
                }
            }
        }

        public static bool OutOfRange<T>(this T[,] map, Point point)
        {
            return point.Col < 0 || point.Row < 0 || point.Col >= map.GetLength(0) || point.Row >= map.GetLength(1);
        }

        public static T GetAtPoint<T>(this T[,] map, Point point)
        {
            return map[point.Col, point.Row];
        }

        public static void SetAtPoint<T>(this T[,] map, Point point, T value)
        {
            map[point.Col, point.Row] = value;
        }

        /// <summary>
        /// True when every cell of column col holds one of the values.
        /// </summary>
        public static bool AllAre(this int[,] map, int col, params int[] values)
        {
            for (var j = 0; j < map.GetLength(1); j++)
            {
                if (!values.Contains(map[col, j]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A map as wide and as high as the points span, counted from their smallest Col and Row,
        /// true where a point is.
        /// </summary>
        public static bool[,] ToFillMap(this List<HexaPoint> points)
        {
            if (points.Count == 0)
            {
                return new bool[0, 0];
            }

            var minCol = points.Min(x => x.Col);
            var minRow = points.Min(x => x.Row);
            var map = new bool[points.Max(x => x.Col) - minCol + 1, points.Max(x => x.Row) - minRow + 1];
            foreach (var point in points)
            {
                map[point.Col - minCol, point.Row - minRow] = true;
            }

            return map;
        }
    }
}
