// What uFrame generates for the game's controllers and service: each controller makes its view
// models, and uFrame's container sets the [Inject] properties.
namespace MatchThree
{
    public class HexaBlockTileController
    {
        public HexaBlockTileViewModel CreateHexaBlockTile()
        {
            return new HexaBlockTileViewModel(null);
        }
    }

    public class HexaItemSlotController
    {
        public HexaItemSlotViewModel CreateHexaItemSlot()
        {
            return new HexaItemSlotViewModel(null);
        }
    }

    public class HexaBlockItemController
    {
        [uFrame.IOC.Inject]
        public HexaBlockTileController HexaBlockTileController { get; set; }

        public HexaBlockItemViewModel CreateHexaBlockItem()
        {
            return new HexaBlockItemViewModel(null) { HexaBlockTileController = HexaBlockTileController };
        }
    }

    public class HexaBlockPuzzleService
    {
    }
}
