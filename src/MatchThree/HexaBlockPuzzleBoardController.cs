namespace MatchThree
{
    public class HexaBlockPuzzleBoardController
    {
        /// <summary>
        /// uFrame calls this for each board view model it makes: the board, its tiles, the moves
        /// and the pieces are set from the game save, then drawn.
        /// </summary>
        public void InitializeHexaBlockPuzzleBoard(HexaBlockPuzzleBoardViewModel viewModel, HexaBlockPuzzleGameSave gameSave)
        {
            var level = (HexaBlockPuzzleLevel)gameSave.Level;
            Point.TotalCols = HexaBlockItem.TotalCols = level.nCols;
            Point.TotalRows = level.nRows;
            viewModel.Board = new HexaBlockPuzzleBoard(level);

            var map = level.Map;
            viewModel.TileVMs = new HexaBlockTileViewModel[level.nCols, level.nRows];
            for (var i = 0; i < level.nCols; i++)
            {
                for (var j = 0; j < level.nRows; j++)
                {
                    // Holes get no tile.
                    if (map[i, j])
                    {
                        viewModel.TileVMs[i, j] = viewModel.GetATile();
                        viewModel.TileVMs[i, j].Point = new HexaPoint(i, j);
                    }
                }
            }

            // The same list, so the moves played are the ones that Save writes.
            viewModel.Moves = gameSave.GameSaveStats.Moves;
            for (var i = 0; i < level.HexaItems.Count; i++)
            {
                var item = viewModel.GetAnItem();
                item.Descriptor = level.HexaItems[i];
                // The value that the board writes for this piece.
                item.Color = i + 1;
            }

            viewModel.UpdateBoard();
        }
    }
}
