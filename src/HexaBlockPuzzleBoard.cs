/*
 * Replays placement moves for a hex puzzle level onto an integer grid to track which cells are
 * filled. ResetMap rebuilds Map from the descriptor's boolean layout. BoardAtMoves replays moves
 * on top of it, and DragValidPoints reuses that replay to test one more placement. Map is shared
 * state that each replay overwrites.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MatchThree;

public class HexaBlockPuzzleBoard
{
    public HexaBlockPuzzleLevel Descriptor;
    public int[,] Map;

    public HexaBlockPuzzleBoard(HexaBlockPuzzleLevel Descriptor)
    {
        this.Descriptor = Descriptor;
    }

    

    /// <summary>
    /// Col is the first array index and Row the second; Map stays null until ResetMap runs.
    /// </summary>
    public int this[Point point]
    {
        get { return Map[point.Col, point.Row]; }
        set { Map[point.Col, point.Row] = value; }
    }

    public void ResetMap()
    {

        var map = Descriptor.Map;
        Map = new int[map.GetLength(0), map.GetLength(1)];
        Map.Populate(-1);
        for (var i = 0; i < map.GetLength(0); i++)
        {
            for (var j = 0; j < map.GetLength(1); j++)
            {
                // Only cells the descriptor marks true become 0, the one value placement treats as
                // free; other cells keep what Populate wrote.
                if (map[i, j])
                {
                    Map[i, j] = 0;
                }
            }
        }
    }

    public int[,] BoardAtMoves(IEnumerable<HexaBlockPuzzleMove> Moves)
    {
        ResetMap();
     
        foreach (var hexaBlockPuzzleMove in Moves)
        {
            if (hexaBlockPuzzleMove.MoveType == HexaSkillEnum.Place)
            {
                var item = Descriptor.HexaItems[hexaBlockPuzzleMove.ItemIndex];
                var points = item.PlacePoints(hexaBlockPuzzleMove.PlacePoint.ToPoint().CloneHexa(false));

                // Placement is all-or-nothing: if any covered cell is off the grid or not 0,
                // nothing is written and the move is only logged.
                var isInvalid = points.Any(x => Map.OutOfRange(x) || Map.GetAtPoint(x) != 0);
                if (!isInvalid)
                {
                    foreach (var point in points)
                    {
                        // Storing ItemIndex + 1 keeps filled cells distinct from free 0, so item 0
                        // marks its cells with 1.
                        Map.SetAtPoint(point, hexaBlockPuzzleMove.ItemIndex + 1);
                    }
                }
                else
                {
                    Debug.LogError("Invalid place");
                }


            }
        }

        return Map;
    }

  

    public List<HexaPoint> PlacePointsOfItem(HexaBlockPuzzleMove move)
    {
        var item = Descriptor.HexaItems[move.ItemIndex];
        return item.PlacePoints(move.PlacePoint.ToPoint().CloneHexa(false));
    }

    public List<HexaPoint> DragValidPoints(List<HexaBlockPuzzleMove> currentMoves,HexaBlockPuzzleMove newMove)
    {
        // Rebuilds Map from currentMoves, then returns the new item's cells only if all are free,
        // otherwise null.
        BoardAtMoves(currentMoves);
        var item = Descriptor.HexaItems[newMove.ItemIndex];
        var points = item.PlacePoints(newMove.PlacePoint.ToPoint().CloneHexa(false));

        var isInvalid = points.Any(x => Map.OutOfRange(x) || Map.GetAtPoint(x) != 0);
        if (!isInvalid)
        {
            return points;
        }

        return null;
    }
}
