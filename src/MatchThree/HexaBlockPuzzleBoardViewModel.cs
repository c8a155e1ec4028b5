/*
 * Keeps pools of tile, slot and item view models in the base class's collections and copies board
 * and hint data into them. Each GetA… method reuses the first inactive entry of its pool, or
 * creates one through the injected controller and adds it, then marks it active. UpdateBoard asks
 * Board for its map at the current Moves and shows, hides or revalues the matching TileVMs cells.
 * UpdateHint hides every hint tile and then draws one for each positive HintMap cell.
 */
using System.Linq;

namespace MatchThree {
    public class HexaBlockPuzzleBoardViewModel : HexaBlockPuzzleBoardViewModelBase {
        
        [uFrame.IOC.Inject]
        public HexaBlockTileController HexaBlockTileController { get; set; }
        
        [uFrame.IOC.Inject]
        public HexaItemSlotController HexaItemSlotController { get; set; }
        
        [uFrame.IOC.Inject]
        public HexaBlockItemController HexaBlockItemController { get; set; }
        
        [uFrame.IOC.Inject]
        public HexaBlockPuzzleService HexaBlockPuzzleService { get; set; }
        public HexaBlockPuzzleBoardViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
            public HexaBlockPuzzleBoard Board;
            public HexaBlockTileViewModel[,] TileVMs;
            public int MovableItem = -1;
            /// <summary>
            /// Scans in collection order for an inactive tile, so a released tile is reused before
            /// the pool grows. A new tile is added to BgTiles only when every existing one is
            /// active.
            /// </summary>
            public HexaBlockTileViewModel GetABgTile()
            {
                var item = BgTiles.ToList().Find(x=>!x.Active) ;

                if (item == null)
                {

                    item = HexaBlockTileController.CreateHexaBlockTile();
                    BgTiles.Add(item);
                }
                item.Display = true;
                item.Active = true;

                return item;
            }

            public HexaBlockTileViewModel GetABgTile2() {
                var item = BgTiles2.ToList().Find(x => !x.Active);

                if (item == null)
                {

                    item = HexaBlockTileController.CreateHexaBlockTile();
                    BgTiles2.Add(item);
                }
                item.Display = true;
                item.Active = true;

                return item;
            }

            public HexaBlockTileViewModel GetABgTile3() {
                var item = BgTiles3.ToList().Find(x => !x.Active);

                if (item == null)
                {

                    item = HexaBlockTileController.CreateHexaBlockTile();
                    BgTiles3.Add(item);
                }
                item.Display = true;
                item.Active = true;

                return item;
            }


        /// <summary>
        /// Deactivating a tile, by setting Active false, is what returns it to this pool for reuse.
        /// </summary>
        public HexaBlockTileViewModel GetATile()
        {
            var item = Tiles.ToList().Find(x => !x.Active);

            if (item == null)
            {

                item = HexaBlockTileController.CreateHexaBlockTile();
                Tiles.Add(item);
            }
            item.Display = true;
            item.Active = true;

            return item;
        }

        public HexaBlockTileViewModel GetAHintTile()
        {
            var item = HintTiles.ToList().Find(x => !x.Active);

            if (item == null)
            {

                item = HexaBlockTileController.CreateHexaBlockTile();
                HintTiles.Add(item);
            }
            item.Display = true;
            item.Active = true;

            return item;
        }

        public HexaBlockTileViewModel GetAShadowTiles() {
            var item = ShadowTiles.ToList().Find(x => !x.Active);

            if (item == null)
            {

                item = HexaBlockTileController.CreateHexaBlockTile();
                ShadowTiles.Add(item);
            }
            item.Display = true;
            item.Active = true;

            return item;
        } 

        /// <summary>
        /// Unlike the tile and item getters, this sets only Active and leaves Display as it was on
        /// the reused or new slot.
        /// </summary>
        public HexaItemSlotViewModel GetAnSlot()
        {
            var item = Slots.ToList().Find(x => !x.Active);
            if (item == null)
            {
                item = HexaItemSlotController.CreateHexaItemSlot();
                Slots.Add(item);
            }

            item.Active = true;
            return item;
        }

        public HexaBlockItemViewModel GetAnItem()
        {
            var item = Items.ToList().Find(x => !x.Active);
            if (item == null)
            {
                item = HexaBlockItemController.CreateHexaBlockItem();
                Items.Add(item);
            }
            item.Display = true;
            item.Active = true;
            return item;
        }

        /// <summary>
        /// The array is indexed [column, row], so a tile at Col 2, Row 3 with Value 5 sets
        /// retval[2, 3] = 5. Cells with no active tile of value zero or more stay 0. If two active
        /// tiles share a point, the later one in Tiles wins.
        /// </summary>
        public int[,] GetValueMap()
        {
            var retval = new int[Point.TotalCols, Point.TotalRows];

            foreach (var tile in Tiles)
            {
                if (tile.Active && tile.Value >= 0)
                {

                    retval[tile.Point.Col, tile.Point.Row] = tile.Value;
                }
            }

            return retval;
        }
        public void UpdateBoard()
        {

            // Board.Map is read only after this call, so the loops below see the board for the
            // current Moves.
            Board.BoardAtMoves(Moves);

            

            for (int i = 0; i < Board.Map.GetLength(0); i++)
            {
                for (int j = 0; j < Board.Map.GetLength(1); j++)
                {
                    

                    // Zero or negative map values mean no tile. Such cells are hidden and
                    // deactivated, and null cells are skipped.
                    if (Board.Map[i, j] <= 0)
                    {
                        if (TileVMs[i, j]!= null)
                        {
                            TileVMs[i, j].Active = false;

                            TileVMs[i, j].Display = false;
                        }
                        continue;
                    }

                    // Positive cells need TileVMs to be filled here, and the array must be at
                    // least as large as Board.Map in both dimensions.
                    TileVMs[i, j].Value = Board.Map[i, j];
                    TileVMs[i, j].Active = true;
                    TileVMs[i, j].Display = true;
                }
            }
        }

        public void UpdateHint()
        {
            // Hiding every hint first returns them all to the pool. GetAHintTile then reuses them
            // in order instead of adding new tiles on each update.
            foreach (var hint in HintTiles)
            {
                hint.Active = false;
                hint.Display = false;
            }

            for (int i = 0; i < HintMap.GetLength(0); i++)
            {
                for (int j = 0; j < HintMap.GetLength(1); j++)
                {
                    
                    if (HintMap[i, j] > 0)
                    {
                        var tile = GetAHintTile();
                        tile.Value = HintMap[i, j];
                        // The first HintMap index becomes the first HexaPoint argument. For
                        // example, HintMap[4, 1] = 2 gives a hint tile of value 2 at HexaPoint(4,
                        // 1).
                        tile.Point = new HexaPoint(i, j);
                        tile.Active = true;
                        tile.Display = true;
                    }
                    
                }
            }
        }

        public bool IsGameOver()
        {
            return false;
        }

        public int CountFreeSlot()
        {
            return 1;
        }
    }
}
