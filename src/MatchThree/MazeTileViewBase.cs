/*
 * Connects a Unity view to a MazeTileViewModel. When the view model is initialized, the view
 * copies its hidden serialized fields into it. The two Execute methods send a MazeTileTestCommand
 * through the view model's MazeTileTest observer, with the view model as sender.
 */
using Invert.uFrame;
using MatchThree.Connections;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using UnityEngine.EventSystems;
using UniRx;
using ObservableExtensions = UniRx.ObservableExtensions;
using System;
namespace MatchThree
{
    /// <summary>
    /// Base class for MazeTileView to make connecting to signals in code easier.
    /// </summary>    
    public class MazeTileViewBase : ViewBase
    {
        /// <summary>
        /// These fields are read only in InitializeViewModel, so changing them later does not
        /// update the view model.
        /// </summary>
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public bool _Active;
        [UnityEngine.SerializeField]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector]
        public MatchThree.Point _Point;
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public MatchThree.PointDirection _Mask;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType
        {
            get
            {
                return typeof(MazeTileViewModel);
            }
        }
        
        public MazeTileViewModel MazeTile
        {
            get
            {
                // A direct cast, so a view model of another type throws InvalidCastException.
                return ((MazeTileViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
            var vm = ((MazeTileViewModel)(model));
            // These assignments run after the base call, so the serialized values are what the
            // view model ends up with.
            vm.Active = _Active;
            vm.Point = _Point;
            vm.Mask = _Mask;
        }
        
        public override void Bind()
        {
            base.Bind();
        }
        
        public virtual void ExecuteMazeTileTest()
        {
            var command = new MazeTileTestCommand();
            command.Sender = this.MazeTile;
            this.MazeTile.MazeTileTest.OnNext(command);
        }
        
        /// <summary>
        /// Sender is overwritten, so any sender the caller set is replaced by this view's view
        /// model.
        /// </summary>
        public virtual void ExecuteMazeTileTest(MazeTileTestCommand command)
        {
            command.Sender = this.MazeTile;
            this.MazeTile.MazeTileTest.OnNext(command);
        }
    }
}
