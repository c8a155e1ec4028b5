/*
 * Hands out pooled tiles and turns the block's descriptor points into a color grid. GetATile
 * reuses the first inactive tile in Tiles or creates and adds a new one, then marks it displayed
 * and active. PlaceMap may shift even-row columns, builds a fill map from the points, and writes
 * Color into each filled cell.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Invert.uFrame.Code;
using Invert.StateMachine;
using uFrame.Attributes;
using uFrame.Kernel;
using DG.Tweening;
using GUIAnimator;
using uFrame;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Kernel.Serialization;
using uFrame.Serialization;
using SQLite4Unity3d;
using uFrame.IOC;

namespace MatchThree
{
    public partial class HexaBlockItemViewModel
    {
        public HexaBlockTileViewModel GetATile()
        {
            // Find returns the first inactive tile in list order, or null when Tiles is empty or
            // every tile is active.
            var tile = Tiles.ToList().Find(x => !x.Active);
            if (tile == null)
            {
                // New tiles come from the injected controller and join Tiles, so a later call can
                // reuse them once they are inactive.
                tile = HexaBlockTileController.CreateHexaBlockTile();
                Tiles.Add(tile);
            }
            tile.Display = true;
            tile.Active = true;
            return tile;
        }

        public int[,] PlaceMap(bool isEvenRowPlaced)
        {
           var _pointList  = Descriptor.Points;

            if (_pointList.Count > 0)
            {
                // The parity of the smallest row decides the shift: rows 3, 4, 5 give a minimum of
                // 3, which is odd, so the cells in row 4 move one column left.
                bool _isEvenRowPlaced = _pointList.Select(x => x.Row).Min() % 2 == 0;
                if (!_isEvenRowPlaced)
                {
                    // With an odd top row, even-row cells shift one column left. Points is built
                    // anew on every read, so the descriptor keeps its cells.
                    foreach (var point in _pointList)
                    {
                        if (point.Row % 2 == 0)
                            point.Col--;
                    }
                }
            }


            bool[,] _map = _pointList.ToFillMap();

            // This has the same size as the fill map, and unfilled cells keep the int default of
            // 0.
            int[,] _colorMap = new int[_map.GetLength(0), _map.GetLength(1)];

            for (int j = 0; j < _map.GetLength(0); j++)
            {
                for (int k = 0; k < _map.GetLength(1); k++)
                {
                    if (_map[j, k])
                    {
                        _colorMap[j, k] = Color;
                    }
                }
            }


            return _colorMap;
        }
    }
}
