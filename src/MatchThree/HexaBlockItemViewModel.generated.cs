/*
 * Gives the block view model a constructor that passes the event aggregator to its base, and an
 * injected tile controller that GetATile uses when no inactive tile is left.
 */
using UnityEngine;
using SQLite4Unity3d;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using Invert.uFrame.Code;
using Invert.StateMachine;
using uFrame.IOC;







namespace MatchThree
{
    public partial class HexaBlockItemViewModel : HexaBlockItemViewModelBase
    {
        
        public HexaBlockItemViewModel(uFrame.Kernel.IEventAggregator aggregator):base(aggregator)
        {

        }
        
        [uFrame.IOC.Inject]
        public HexaBlockTileController HexaBlockTileController
        {
            get;
            set;
        }
    }
}
