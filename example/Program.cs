using System;
using System.IO;
using System.Linq;
using MatchThree;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Plays the part of Unity and uFrame's kernel: loads the level given first, sets the board going,
/// drops each piece given as ITEM:INDEX, saves the game and starts a maze tile view.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        var level = JsonConvert.DeserializeObject<HexaBlockPuzzleLevel>(File.ReadAllText(args[0]));
        Console.WriteLine("Valid: " + level.Validation());
        Print("SpawnMap2", level.SpawnMap2());
        Console.WriteLine("SpawnPoints: " + string.Join(" ", level.SpawnPoints().Select(p => "(" + p.Col + "," + p.Row + ")")));

        // uFrame's container: it makes the controllers and sets the [Inject] properties.
        var tileController = new HexaBlockTileController();
        var board = new HexaBlockPuzzleBoardViewModel(null)
        {
            HexaBlockTileController = tileController,
            HexaItemSlotController = new HexaItemSlotController(),
            HexaBlockItemController = new HexaBlockItemController { HexaBlockTileController = tileController },
            HexaBlockPuzzleService = new HexaBlockPuzzleService()
        };
        var gameSave = new HexaBlockPuzzleGameSave("Example") { Level = level, GameSaveStats = new HexaBlockPuzzleSaveStats() };
        new HexaBlockPuzzleBoardController().InitializeHexaBlockPuzzleBoard(board, gameSave);

        foreach (var drop in args.Skip(1).Select(x => x.Split(':')))
        {
            board.Moves.Add(new HexaBlockPuzzleMove { MoveType = HexaSkillEnum.Place, ItemIndex = int.Parse(drop[0]), PlacePoint = int.Parse(drop[1]) });
            board.UpdateBoard();
        }

        Print("Board", board.GetValueMap());
        foreach (var item in board.Items)
        {
            Print("Item " + item.Color, item.PlaceMap(true));
        }

        gameSave.Save(true);
        Console.WriteLine("Saved stats: " + PlayerPrefs.GetString("ExampleStats"));

        var view = new MazeTileViewBase { _Active = true, _Point = new HexaPoint(1, 2), _Mask = PointDirection.Left | PointDirection.UpRight };
        view.Start();
        view.MazeTile.MazeTileTest.Subscribe(command => Console.WriteLine("MazeTileTest from the tile at (" + command.Sender.Point.Col + "," + command.Sender.Point.Row + "), Active " + command.Sender.Active + ", Mask " + command.Sender.Mask));
        view.ExecuteMazeTileTest();
    }

    /// <summary>
    /// Prints a map indexed [Col, Row] a row a line, odd rows half a cell to the right.
    /// </summary>
    private static void Print(string title, int[,] map)
    {
        Console.WriteLine(title + ":");
        for (var row = 0; row < map.GetLength(1); row++)
        {
            Console.WriteLine((row % 2 == 1 ? " " : "") + string.Join(" ", Enumerable.Range(0, map.GetLength(0)).Select(col => map[col, row])));
        }
    }
}
