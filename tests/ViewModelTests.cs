using System.Collections.Generic;
using System.Linq;
using MatchThree;
using Xunit;

public class ViewModelTests
{
    // The container's part: the controllers and the [Inject] properties.
    private static HexaBlockPuzzleBoardViewModel Board()
    {
        var tileController = new HexaBlockTileController();
        return new HexaBlockPuzzleBoardViewModel(null)
        {
            HexaBlockTileController = tileController,
            HexaItemSlotController = new HexaItemSlotController(),
            HexaBlockItemController = new HexaBlockItemController { HexaBlockTileController = tileController }
        };
    }

    private static HexaBlockPuzzleGameSave Save(string key, HexaBlockPuzzleLevel level)
    {
        return new HexaBlockPuzzleGameSave(key) { Level = level, GameSaveStats = new HexaBlockPuzzleSaveStats() };
    }

    [Fact]
    public void SaveLoadAndDelete()
    {
        var trick = LevelTests.Piece(3);
        trick.Trick = true;
        var level = LevelTests.Level(2, LevelTests.Piece(0, 1), trick);
        level.TimeLimit = 60;
        var save = Save("Test", level);
        save.GameSaveStats.TotalScore = 7;
        save.GameSaveStats.Moves.Add(new HexaBlockPuzzleMove { ItemIndex = 1, PlacePoint = 5 });
        save.Save(true);
        level.nUnit = 3;
        // Save without includeLevel leaves the stored level alone, so the loaded nUnit is still 2,
        // not 3.
        save.Save();

        var loaded = new HexaBlockPuzzleGameSave("Test");
        loaded.Load();
        var loadedLevel = (HexaBlockPuzzleLevel)loaded.Level;
        Assert.Equal(new[] { 2, 60, 7, 1, 5 }, new[] { loadedLevel.nUnit, loadedLevel.TimeLimit, loaded.GameSaveStats.TotalScore, loaded.GameSaveStats.Moves[0].ItemIndex, loaded.GameSaveStats.Moves[0].PlacePoint });
        Assert.Equal(new[] { 0, 1 }, loadedLevel.HexaItems[0].PointsIn1D);
        Assert.True(loadedLevel.HexaItems[1].Trick);

        // After Delete, Load leaves both Level and GameSaveStats null.
        loaded.Delete();
        loaded.Load();
        Assert.Null(loaded.Level);
        Assert.Null(loaded.GameSaveStats);
    }

    [Fact]
    public void TheStartSetsTheBoardGoing()
    {
        var board = Board();
        var save = Save("Start", LevelTests.Level(2, LevelTests.Piece(0, 1), LevelTests.Piece(4, 5)));
        new HexaBlockPuzzleBoardController().InitializeHexaBlockPuzzleBoard(board, save);

        // The pieces cover (0,0), (1,0), (0,1) and (1,1) of the 4 by 4 map, so (2,0) is a hole
        // with no tile.
        Assert.Null(board.TileVMs[2, 0]);
        Assert.Equal(new[] { 1, 2 }, board.Items.Select(x => x.Color));
        Assert.Same(save.GameSaveStats.Moves, board.Moves);

        // Piece index 1, cells (0,1) and (1,1), anchored at index 0 lands on (0,0) and (1,0),
        // which then hold its Color 2 while row 1 reads 0.
        board.Moves.Add(new HexaBlockPuzzleMove { MoveType = HexaSkillEnum.Place, ItemIndex = 1, PlacePoint = 0 });
        board.UpdateBoard();
        var values = board.GetValueMap();
        Assert.Equal(new[] { 2, 2, 0, 0 }, new[] { values[0, 0], values[1, 0], values[0, 1], values[1, 1] });
        Assert.Equal(2, board.Tiles.Count(x => x.Active));
        Assert.False(board.IsGameOver());
        Assert.Equal(1, board.CountFreeSlot());
    }

    [Fact]
    public void UpdateHintReleasesTheOldHints()
    {
        var board = Board();
        board.HintMap = new int[3, 3];
        board.HintMap[0, 0] = board.HintMap[1, 2] = 4;
        board.UpdateHint();
        board.HintMap = new int[3, 3];
        board.HintMap[2, 1] = 5;
        // The first map used two hint tiles and the second needs one, so one is reused, the other
        // goes inactive and the list stays at two.
        board.UpdateHint();

        var active = board.HintTiles.Where(x => x.Active).ToList();
        Assert.Equal(2, board.HintTiles.Count);
        Assert.Equal("2,1,5", string.Join(" ", active.Select(x => x.Point.Col + "," + x.Point.Row + "," + x.Value)));
    }

    [Fact]
    public void PoolsReuseAnInactiveOneBeforeMakingOne()
    {
        var board = Board();
        var first = board.GetABgTile();
        var second = board.GetABgTile();
        Assert.NotSame(first, second);
        first.Active = false;
        Assert.Same(first, board.GetABgTile());
        Assert.Equal(2, board.BgTiles.Count);

        // GetAnItem adds the piece to Items, and a piece's GetATile hands out a tile that is
        // already active and displayed.
        var item = board.GetAnItem();
        var tile = item.GetATile();
        Assert.True(tile.Active && tile.Display);
        Assert.Same(item, board.Items.Single());
    }

    [Fact]
    public void PlaceMapBringsAnOddTopRowToEven()
    {
        LevelTests.Level(2);
        // Cells 5, 9 and 10 are (1,1), (1,2) and (2,2); lifted a row with the hex shape kept, they
        // become (1,0), (0,1) and (1,1), so the 2 by 2 map holds Color 3 in three cells and 0 at
        // (0,0), and a second call gives the same map.
        var item = new HexaBlockItemViewModel(null) { Color = 3, Descriptor = LevelTests.Piece(5, 9, 10) };

        var map = item.PlaceMap(true);

        Assert.Equal(new[] { 0, 3, 3, 3 }, new[] { map[0, 0], map[1, 0], map[0, 1], map[1, 1] });
        Assert.Equal(4, map.Length);
        Assert.Equal(map, item.PlaceMap(true));
    }

    [Fact]
    public void MazeTileViewCopiesItsFieldsAndSendsItsCommand()
    {
        var point = new HexaPoint(1, 2);
        var view = new MazeTileViewBase { _Active = true, _Point = point, _Mask = PointDirection.Left };
        // Start finds no view model bound and makes a MazeTileViewModel; the asserts below show it
        // carries the underscored fields over, Point as the same object.
        view.Start();
        var sent = new List<MazeTileTestCommand>();
        System.ObservableExtensions.Subscribe(view.MazeTile.MazeTileTest, sent.Add);

        view.ExecuteMazeTileTest();

        Assert.True(view.MazeTile.Active);
        Assert.Same(point, view.MazeTile.Point);
        Assert.Equal(PointDirection.Left, view.MazeTile.Mask);
        Assert.Same(view.MazeTile, sent.Single().Sender);
    }
}
