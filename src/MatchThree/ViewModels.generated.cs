/*
 * Shapes of the view models that the board, its pieces, item slots, tiles and a maze tile fill in.
 * The board's and a piece's lists keep the tile, slot, piece and move objects they hand out or
 * play, and the maze tile pushes its command through a Reactive Extensions Subject.
 */
using System.Collections.Generic;
using System.Reactive.Subjects;
using uFrame.MVVM;

// What uFrame generates from the game's diagram, as plain properties and lists: nothing in the
// game subscribes to them.
namespace MatchThree
{
    public class HexaBlockTileViewModelBase : ViewModel
    {
        /// <summary>
        /// The aggregator goes on to ViewModel, which ignores it; the start and the tests pass
        /// null.
        /// </summary>
        public HexaBlockTileViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }

        public bool Active { get; set; }
        public bool Display { get; set; }
        public int Value { get; set; }
        /// <summary>
        /// The [Col, Row] cell the tile stands on; the start sets it from the map indexes of each
        /// tile it keeps.
        /// </summary>
        public Point Point { get; set; }
    }

    public class HexaBlockItemViewModelBase : ViewModel
    {
        public HexaBlockItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }

        public bool Active { get; set; }
        public bool Display { get; set; }
        /// <summary>
        /// The start sets it to the piece's index in the level plus one, so the first piece writes
        /// 1 and cells with no piece read 0.
        /// </summary>
        public int Color { get; set; }
        /// <summary>
        /// The start assigns the level's own HexaBlockItem here, not a copy, so edits to it reach
        /// the level.
        /// </summary>
        public HexaBlockItem Descriptor { get; set; }
        public List<HexaBlockTileViewModel> Tiles { get; set; } = new List<HexaBlockTileViewModel>();
    }

    public class HexaBlockPuzzleBoardViewModelBase : ViewModel
    {
        public HexaBlockPuzzleBoardViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }

        /// <summary>
        /// GetABgTile takes an inactive tile from BgTiles before adding a new one, as the pool test
        /// shows.
        /// </summary>
        public List<HexaBlockTileViewModel> BgTiles { get; set; } = new List<HexaBlockTileViewModel>();
        public List<HexaBlockTileViewModel> BgTiles2 { get; set; } = new List<HexaBlockTileViewModel>();
        public List<HexaBlockTileViewModel> BgTiles3 { get; set; } = new List<HexaBlockTileViewModel>();
        public List<HexaBlockTileViewModel> Tiles { get; set; } = new List<HexaBlockTileViewModel>();
        public List<HexaBlockTileViewModel> HintTiles { get; set; } = new List<HexaBlockTileViewModel>();
        public List<HexaBlockTileViewModel> ShadowTiles { get; set; } = new List<HexaBlockTileViewModel>();
        public List<HexaItemSlotViewModel> Slots { get; set; } = new List<HexaItemSlotViewModel>();
        public List<HexaBlockItemViewModel> Items { get; set; } = new List<HexaBlockItemViewModel>();
        public List<HexaBlockPuzzleMove> Moves { get; set; } = new List<HexaBlockPuzzleMove>();
        public int[,] HintMap { get; set; }
    }

    public class HexaItemSlotViewModel : ViewModel
    {
        public HexaItemSlotViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }

        public bool Active { get; set; }
    }

    public class MazeTileViewModel : ViewModel
    {
        public MazeTileViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }

        public bool Active { get; set; }
        public Point Point { get; set; }
        public PointDirection Mask { get; set; }
        /// <summary>
        /// Made at once, so a view can subscribe right after Start; a Subject passes each command
        /// only to those subscribed at that moment.
        /// </summary>
        public Subject<MazeTileTestCommand> MazeTileTest { get; set; } = new Subject<MazeTileTestCommand>();
    }

    public class MazeTileTestCommand
    {
        public MazeTileViewModel Sender { get; set; }
    }
}

namespace MatchThree.Connections
{
}
