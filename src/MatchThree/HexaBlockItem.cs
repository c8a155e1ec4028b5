using System;
using System.Collections.Generic;
using System.Linq;

namespace MatchThree
{
    /// <summary>
    /// A piece: its cells on the solved board, as indexes on a board TotalCols wide. A trick piece
    /// is a decoy that is no part of the board.
    /// </summary>
    [Serializable]
    public class HexaBlockItem
    {
        public static int TotalCols = 18;

        public List<int> PointsIn1D = new List<int>();
        public bool Trick;

        /// <summary>
        /// Built anew on every read, so edits to these points do not reach the piece.
        /// </summary>
        public List<HexaPoint> Points
        {
            get { return PointsIn1D.Select(v => v.ToPoint(TotalCols, TotalCols).CloneHexa(false)).ToList(); }
        }

        /// <summary>
        /// The cells moved so that the first one (smallest index) lands on anchor. The move is made
        /// in axial coordinates, so the shape holds when it crosses an odd number of rows.
        /// </summary>
        public List<HexaPoint> PlacePoints(HexaPoint anchor)
        {
            var first = PointsIn1D.Min().ToPoint(TotalCols, TotalCols);
            var dq = Axial(anchor) - Axial(first);
            var dr = anchor.Row - first.Row;
            return Points.Select(p =>
            {
                var row = p.Row + dr;
                return new HexaPoint(Axial(p) + dq + (row - (row & 1)) / 2, row);
            }).ToList();
        }

        private static int Axial(Point point)
        {
            return point.Col - (point.Row - (point.Row & 1)) / 2;
        }

        public HexaBlockItem Clone()
        {
            return new HexaBlockItem { PointsIn1D = new List<int>(PointsIn1D), Trick = Trick };
        }
    }
}
