/*
 * Checks the level's cell map, copies, validity and spawn packing, the board's replay of moves and
 * its placement checks, and the hex geometry of pieces and neighbours. Level sets the static grid
 * sizes to nUnit * 2 before the level is made, and Piece takes cells as indexes on that board, so
 * on the 4-wide board of nUnit 2 the index 5 is (1,1).
 */
using System.Collections.Generic;
using System.Linq;
using MatchThree;
using Xunit;

// The grid sizes are statics that the level and the start set, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
    public static HexaBlockPuzzleLevel Level(int nUnit, params HexaBlockItem[] items)
    {
        HexaBlockItem.TotalCols = Point.TotalCols = Point.TotalRows = nUnit * 2;
        return new HexaBlockPuzzleLevel { nUnit = nUnit, HexaItems = items.ToList() };
    }

    public static HexaBlockItem Piece(params int[] cells)
    {
        return new HexaBlockItem { PointsIn1D = cells.ToList() };
    }

    /// <summary>
    /// PlacePoint is a board index like a piece's cells: on the 4-wide board, 4 is the anchor
    /// (0,1).
    /// </summary>
    private static HexaBlockPuzzleMove Place(int item, int index)
    {
        return new HexaBlockPuzzleMove { MoveType = HexaSkillEnum.Place, ItemIndex = item, PlacePoint = index };
    }

    private static string Cells(IEnumerable<Point> points)
    {
        return string.Join(" ", points.Select(p => p.Col + "," + p.Row));
    }

    [Fact]
    public void MapMarksTheCellsOfEveryPieceButTricks()
    {
        var trick = Piece(5);
        trick.Trick = true;
        // On the 4 by 4 board the piece covers (0,0), (1,0) and (0,1); the trick's cell (1,1)
        // stays false.
        var map = Level(2, Piece(0, 1, 4), trick).Map;

        Assert.Equal(new[] { 4, 4 }, new[] { map.GetLength(0), map.GetLength(1) });
        Assert.True(map[0, 0] && map[1, 0] && map[0, 1]);
        Assert.False(map[1, 1]);
        // With nUnit 0 and no pieces the map is null, not an empty array.
        Assert.Null(Level(0).Map);
    }

    [Fact]
    public void CloneCopiesThePieces()
    {
        var level = Level(2, Piece(0, 1));
        level.TimeLimit = 30;

        // Adding a cell to a copy's piece must leave the original as it was, so each copy needs
        // its own HexaBlockItem.
        foreach (HexaBlockPuzzleLevel copy in new[] { level.Clone(), level.CloneAndRotate() })
        {
            copy.HexaItems[0].PointsIn1D.Add(2);
            Assert.Equal(new[] { 2, 30 }, new[] { copy.nUnit, copy.TimeLimit });
            Assert.Equal(new[] { 0, 1 }, level.HexaItems[0].PointsIn1D);
        }
    }

    [Fact]
    public void ValidationNeedsRoomForEveryPiece()
    {
        Assert.True(Level(9, Piece(0), Piece(0)).Validation());
        // Nine rows high: the spawn area has eight.
        Assert.False(Level(9, Piece(0), Piece(0, 18 * 8)).Validation());
    }

    [Fact]
    public void SpawnMap2ShiftsThePackingRightByHalfTheEmptyColumns()
    {
        var level = Level(9, Piece(0), Piece(0));

        var first = level.SpawnMap();
        Assert.Equal(new[] { 1, 99, 2, 99 }, new[] { first[0, 0], first[1, 0], first[0, 2], first[0, 3] });
        Assert.Equal(0, first[2, 0]);

        var shifted = level.SpawnMap2();
        // Each cell moves 7 columns right: first[0,0] holding 1 becomes shifted[7,0], and the
        // spawn points follow as (7,0) and (7,2).
        Assert.Equal(new[] { 99, 1, 2, 0 }, new[] { shifted[6, 0], shifted[7, 0], shifted[7, 2], shifted[10, 0] });
        Assert.Equal("7,0 7,2", Cells(level.SpawnPoints()));
    }

    [Fact]
    public void BoardAtMovesSkipsAnOverlappingMove()
    {
        var board = new HexaBlockPuzzleBoard(Level(2, Piece(0, 1), Piece(4, 5)));

        // Piece 1 anchored at index 1, which is (1,0), would cover (1,0) and (2,0); (1,0) holds
        // piece 0, so the move is skipped and (2,0), no cell of the level, stays -1.
        var map = board.BoardAtMoves(new[] { Place(0, 0), Place(1, 1) });

        Assert.Same(board.Map, map);
        Assert.Equal(new[] { 1, 1, 0, 0, -1 }, new[] { map[0, 0], map[1, 0], map[0, 1], map[1, 1], map[2, 0] });
        Assert.Equal(1, board[new HexaPoint(1, 0)]);
    }

    [Fact]
    public void DragValidPointsGivesTheCellsOrNull()
    {
        var board = new HexaBlockPuzzleBoard(Level(2, Piece(0, 1), Piece(4, 5)));
        var moves = new List<HexaBlockPuzzleMove> { Place(0, 0) };

        Assert.Equal("0,1 1,1", Cells(board.DragValidPoints(moves, Place(1, 4))));
        Assert.Equal("0,1 1,1", Cells(board.PlacePointsOfItem(Place(1, 4))));
        Assert.Null(board.DragValidPoints(moves, Place(1, 0)));
        // Anchored at (0,0), piece 1 would need (1,0), which piece 0 holds; anchored at (3,0), it
        // would need (4,0), off the 4-wide map.
        Assert.Null(board.DragValidPoints(moves, Place(1, 3)));
    }

    [Fact]
    public void PlacePointsKeepsTheHexShapeAcrossOddRows()
    {
        var piece = Level(2, Piece(0, 1, 4)).HexaItems[0];

        // Anchor (2,1) gives dq 2 and dr 1, so cell (0,1) goes to row 2 at column 0 + 2 + 1, which
        // is 3, and stays down-right of the first cell as it was.
        Assert.Equal("2,1 3,1 3,2", Cells(piece.PlacePoints(new HexaPoint(2, 1))));
        Assert.Equal("2,2 3,2 2,3", Cells(piece.PlacePoints(new HexaPoint(2, 2))));
    }

    [Fact]
    public void AdjacentsFollowTheRowParityAndStayOnTheMap()
    {
        var map = new int[4, 4];

        // Even row 0 touches columns -1 and 0 above and below, so only (1,0) and (0,1) are on the
        // map; the order is the list's: left, right, the row above, the row below.
        Assert.Equal("1,0 0,1", Cells(new HexaPoint(0, 0).Adjacents(map)));
        Assert.Equal("2,1 3,0 3,2", Cells(new HexaPoint(3, 1).Adjacents(map)));
        Assert.Equal("0,1 2,1 1,0 2,0 1,2 2,2", Cells(new HexaPoint(1, 1).Adjacents(map)));
    }
}
