/*
 * Describes a hexa block puzzle level as HexaBlockItem shapes on a square board whose side is
 * twice nUnit, and lays the items out on a separate 16 by 8 integer spawn grid. Each layout method
 * repeats one greedy first-fit pass: items go in list order, each is anchored at the first empty
 * cell found scanning x then y, its cells take the item's 1-based index, and empty neighbours
 * become 99 so later items cannot touch it. Validation reports whether all items fit and SpawnMap
 * returns the grid; SpawnMap2 and SpawnPoints repeat the pass after blocking leading columns.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using MatchThree;

[System.Serializable]
public class HexaBlockPuzzleLevel : LevelBase
{
    /// <summary>
    /// Half the board side; with the default 9, both nCols and nRows are 18.
    /// </summary>
    public int nUnit = 9;

    public List<HexaBlockItem> HexaItems = new List<HexaBlockItem>();

    public int nCols
    {
        get
        {
            return nUnit * 2;
        }
    }

    public int nRows
    {
        get
        {
            return nUnit * 2;
        }
    }

    /// <summary>
    /// Builds a fresh occupancy grid on each read, true wherever a non-Trick item covers a cell,
    /// with Trick items skipped; the result is null only when nUnit is zero or negative, because
    /// then the size is not positive.
    /// </summary>
    public bool[,] Map
    {
        get
        {
            if (nCols > 0 && nRows > 0)
            {
                var map = new bool[nCols, nRows];
                foreach (var item in HexaItems)
                {
                    if (item.Trick)
                    {
                        continue;
                    }

                    foreach (var v in item.PointsIn1D)
                    {
                        map.SetAtPoint(v.ToPoint(nCols, nCols), true);
                    }
                }

                return map;
            }

            return null;
        }
    }

    /// <summary>
    /// Copies TimeLimit and nUnit and builds a new list from each item's Clone(), so adding or
    /// removing items in the copy does not change this level's list.
    /// </summary>
    public override LevelBase Clone()
    {
        var level = new HexaBlockPuzzleLevel();
        level.TimeLimit = this.TimeLimit;
        level.nUnit = this.nUnit;
        level.HexaItems = this.HexaItems.Select(x => x.Clone()).ToList();

        return level;
    }

    /// <summary>
    /// No rotation is applied for this level type; the result is the same as Clone.
    /// </summary>
    public override LevelBase CloneAndRotate()
    {
        return Clone();
    }

    /// <summary>
    /// Returns a new all-zero grid on every read, which each layout method needs because it writes
    /// into the grid; x runs over 16 columns and y over 8.
    /// </summary>
    private static int[,] SpawnMapSize
    {
        get
        {
            return new int[16, 8];
        }
    }


	/// <summary>
	/// Returns false as soon as one item finds no anchor; placements are recorded only in a local
	/// grid, so nothing outside changes except the static column count.
	/// </summary>
	public override bool Validation ()
	{
        // Sets the static column count shared by all HexaBlockItem instances before any placement;
        // the SpawnMap methods do not set it themselves.
        HexaBlockItem.TotalCols = nUnit * 2;
        int[,] spawnMap = SpawnMapSize;

        for (int i = 0; i < HexaItems.Count; i++)
        {
            var item = HexaItems[i];
            bool found = false;
            // The found flag stops the x loop after the inner y loop breaks on a successful
            // placement; without it the same item could be placed again further on.
            for (int x = 0; x < spawnMap.GetLength(0); x++)
            {
                if (found)
                    break;
                for (int y = 0; y < spawnMap.GetLength(1); y++)
                {
                    // Only empty cells are tried as anchors; cells holding an item index or 99 are
                    // skipped without calling PlacePoints.
                    if (spawnMap[x, y] == 0)
                    {
                        var point = new HexaPoint(x, y);
                        var points = item.PlacePoints(point);
                        // A placement is accepted only if every cell it would cover is inside the
                        // grid and still 0, so both other items' cells and the 99 buffer reject
                        // it.
                        var is_empty = !points.Any(pt => pt.OutOfRange(spawnMap) || spawnMap.GetAtPoint(pt) != 0);

                        if (is_empty) // vacant place is found
                        {
                            foreach (var p in points)
                            {
                                // Stores i + 1 rather than i so the first item is 1 and 0 keeps
                                // meaning empty.
                                spawnMap.SetAtPoint(p, i + 1);
                            }

                            foreach (var p in points)
                            {
                                // Marking the neighbours of every covered cell leaves a one-cell
                                // gap around the item; this item's own cells are not overwritten
                                // because only zeros are changed.
                                List<HexaPoint> near = p.Adjacents(spawnMap);

                                foreach (var n in near)
                                {
                                    if (spawnMap.GetAtPoint(n) == 0) // 0 means there is no block there
                                    {
                                        spawnMap.SetAtPoint(n, 99); // 99 means block is not possible to spawn.
                                    }
                                }
                            }

                            found = true;
                            break;
                        }
                    }                    
                }                
            }

            if (!found)
            {
                return false;
            }
        }

        return true;
	}

	
    /// <summary>
    /// Runs the same pass as Validation but logs an error for an item that does not fit and carries
    /// on, so the returned grid lacks that item's index while later items still get theirs.
    /// </summary>
    public int[,] SpawnMap()
    {
        int[,] spawnMap = SpawnMapSize;
        for (int i = 0; i < HexaItems.Count; i++)
        {
            var item = HexaItems[i];
            bool found = false;
            for (int x = 0; x < spawnMap.GetLength(0); x++)
            {
                if (found)
                    break;
                for (int y = 0; y < spawnMap.GetLength(1); y++)
                {
                    if (spawnMap[x, y] == 0)
                    {
                        var point = new HexaPoint(x, y);
                        var points = item.PlacePoints(point);
                        var is_empty = !points.Any(pt => pt.OutOfRange(spawnMap) || spawnMap.GetAtPoint(pt) != 0);

                        if (is_empty) // vacant place is found
                        {
                            foreach (var p in points)
                            {
                                spawnMap.SetAtPoint(p, i + 1);
                            }

                            foreach (var p in points)
                            {
                                List<HexaPoint> near = p.Adjacents(spawnMap);

                                foreach (var n in near)
                                {
                                    if (spawnMap.GetAtPoint(n) == 0) // 0 means there is no block there
                                    {
                                        spawnMap.SetAtPoint(n, 99); // 99 means block is not possible to spawn.
                                    }
                                }
                            }

                            found = true;
                            break;
                        }
                    }
                }
            }

            if (!found)
            {
                Debug.LogError("There is not enough room");
            }
        }

        return spawnMap;
    }

    /// <summary>
    /// Lays out twice: the first pass only measures how many columns at the high x end stay
    /// untouched, and the second pass starts from a fresh grid whose first columns are blocked, so
    /// the layout moves toward higher x.
    /// </summary>
    public int[,] SpawnMap2()
    {
        int[,] spawnMap = SpawnMapSize;
        for (int i = 0; i < HexaItems.Count; i++)
        {
            var item = HexaItems[i];
            bool found = false;
            for (int x = 0; x < spawnMap.GetLength(0); x++)
            {
                if (found)
                    break;
                for (int y = 0; y < spawnMap.GetLength(1); y++)
                {
                    if (spawnMap[x, y] == 0)
                    {
                        var point = new HexaPoint(x, y);
                        var points = item.PlacePoints(point);
                        var is_empty = !points.Any(pt => pt.OutOfRange(spawnMap) || spawnMap.GetAtPoint(pt) != 0);

                        if (is_empty) // vacant place is found
                        {
                            foreach (var p in points)
                            {
                                spawnMap.SetAtPoint(p, i + 1);
                            }

                            foreach (var p in points)
                            {
                                List<HexaPoint> near = p.Adjacents(spawnMap);

                                foreach (var n in near)
                                {
                                    if (spawnMap.GetAtPoint(n) == 0) // 0 means there is no block there
                                    {
                                        spawnMap.SetAtPoint(n, 99); // 99 means block is not possible to spawn.
                                    }
                                }
                            }

                            found = true;
                            break;
                        }
                    }
                }
            }

            if (!found)
            {
                Debug.LogError("There is not enough room");
            }
        }

        int nSafeZone = 0;
        // Walks columns from the last x index down, counting how many in a row satisfy AllAre(i,
        // -1, 0) and stopping at the first that does not.
        for (int i = spawnMap.GetLength(0) - 1; i >= 0; i --)
        {
            if (spawnMap.AllAre(i, -1, 0))
                nSafeZone++;
            else
                break;
        }

        // Half the counted columns, rounded up: 5 counted columns give ceil(2.5) = 3 blocked
        // columns, 0 gives 0, and the maximum of 16 gives 8.
        int nFilled = Mathf.CeilToInt(nSafeZone * 1f / 2);

        // Discards the first-pass grid; filling columns 0 to nFilled - 1 with 99 means no anchor
        // or covered cell can lie there in the second pass.
        spawnMap = SpawnMapSize;
        for (int x = 0; x < nFilled; x++)
        {
            for (int y = 0; y < spawnMap.GetLength(1); y++)
            {
                spawnMap[x, y] = 99;
            }
        }

        // Second pass, identical to the first except for the blocked leading columns; with less
        // room, an item that fit before may now log an error.
        for (int i = 0; i < HexaItems.Count; i++)
        {
            var item = HexaItems[i];
            bool found = false;
            for (int x = 0; x < spawnMap.GetLength(0); x++)
            {
                if (found)
                    break;
                for (int y = 0; y < spawnMap.GetLength(1); y++)
                {
                    if (spawnMap[x, y] == 0)
                    {
                        var point = new HexaPoint(x, y);
                        var points = item.PlacePoints(point);
                        var is_empty = !points.Any(pt => pt.OutOfRange(spawnMap) || spawnMap.GetAtPoint(pt) != 0);

                        if (is_empty) // vacant place is found
                        {
                            foreach (var p in points)
                            {
                                spawnMap.SetAtPoint(p, i + 1);
                            }

                            foreach (var p in points)
                            {
                                List<HexaPoint> near = p.Adjacents(spawnMap);

                                foreach (var n in near)
                                {
                                    if (spawnMap.GetAtPoint(n) == 0) // 0 means there is no block there
                                    {
                                        spawnMap.SetAtPoint(n, 99); // 99 means block is not possible to spawn.
                                    }
                                }
                            }

                            found = true;
                            break;
                        }
                    }
                }
            }

            if (!found)
            {
                Debug.LogError("There is not enough room");
            }
        }

        return spawnMap;
    }

    /// <summary>
    /// Returns the anchor cell of each item placed in the second pass, using the same two-pass
    /// scheme as SpawnMap2; an item that finds no room adds no entry, so later entries no longer
    /// line up with HexaItems indices.
    /// </summary>
    public List<HexaPoint> SpawnPoints()
    {
        List<HexaPoint> result = new List<HexaPoint>();

        int[,] spawnMap = SpawnMapSize;
        for (int i = 0; i < HexaItems.Count; i++)
        {
            var item = HexaItems[i];
            bool found = false;
            for (int x = 0; x < spawnMap.GetLength(0); x++)
            {
                if (found)
                    break;
                for (int y = 0; y < spawnMap.GetLength(1); y++)
                {
                    if (spawnMap[x, y] == 0)
                    {
                        var point = new HexaPoint(x, y);
                        var points = item.PlacePoints(point);
                        var is_empty = !points.Any(pt => pt.OutOfRange(spawnMap) || spawnMap.GetAtPoint(pt) != 0);

                        if (is_empty) // vacant place is found
                        {
                            // Anchors recorded in this first pass are thrown away below; only the
                            // column measurement from this pass is used.
                            result.Add(point);
                            foreach (var p in points)
                            {
                                spawnMap.SetAtPoint(p, i + 1);
                            }
                            
                            foreach (var p in points)
                            {
                                List<HexaPoint> near = p.Adjacents(spawnMap);

                                foreach (var n in near)
                                {
                                    if (spawnMap.GetAtPoint(n) == 0) // 0 means there is no block there
                                    {
                                        spawnMap.SetAtPoint(n, 99); // 99 means block is not possible to spawn.
                                    }
                                }
                            }

                            found = true;
                            break;
                        }
                    }
                }
            }

            if (!found)
            {
                Debug.LogError("There is not enough room");
            }
        }

        // Empties the first-pass anchors so the result holds only second-pass positions.
        result.Clear();
        int nSafeZone = 0;
        for (int i = spawnMap.GetLength(0) - 1; i >= 0; i--)
        {
            if (spawnMap.AllAre(i, -1, 0))
                nSafeZone++;
            else
                break;
        }

        int nFilled = Mathf.CeilToInt(nSafeZone * 1f / 2);

        spawnMap = SpawnMapSize;
        for (int x = 0; x < nFilled; x++)
        {
            for (int y = 0; y < spawnMap.GetLength(1); y++)
            {
                spawnMap[x, y] = 99;
            }
        }

        for (int i = 0; i < HexaItems.Count; i++)
        {
            var item = HexaItems[i];
            bool found = false;
            for (int x = 0; x < spawnMap.GetLength(0); x++)
            {
                if (found)
                    break;
                for (int y = 0; y < spawnMap.GetLength(1); y++)
                {
                    if (spawnMap[x, y] == 0)
                    {
                        var point = new HexaPoint(x, y);
                        var points = item.PlacePoints(point);
                        var is_empty = !points.Any(pt => pt.OutOfRange(spawnMap) || spawnMap.GetAtPoint(pt) != 0);

                        if (is_empty) // vacant place is found
                        {
                            // Callers receive the anchor passed to PlacePoints, not the cells the
                            // item covers.
                            result.Add(point);
                            foreach (var p in points)
                            {
                                spawnMap.SetAtPoint(p, i + 1);
                            }

                            foreach (var p in points)
                            {
                                List<HexaPoint> near = p.Adjacents(spawnMap);

                                foreach (var n in near)
                                {
                                    if (spawnMap.GetAtPoint(n) == 0) // 0 means there is no block there
                                    {
                                        spawnMap.SetAtPoint(n, 99); // 99 means block is not possible to spawn.
                                    }
                                }
                            }

                            found = true;
                            break;
                        }
                    }
                }
            }

            if (!found)
            {
                Debug.LogError("There is not enough room");
            }
        }

        return result;
    }
}
