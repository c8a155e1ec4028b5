/*
 * A tile view model that only passes the event aggregator to its base; GetATile pools these tiles
 * through their Active flag.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using Invert.uFrame.Code;
using Invert.StateMachine;







namespace MatchThree
{
    public partial class HexaBlockTileViewModel : HexaBlockTileViewModelBase
    {
        
        public HexaBlockTileViewModel(uFrame.Kernel.IEventAggregator aggregator):base(aggregator)
        {

        }
    }
    
}
