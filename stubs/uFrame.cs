// Stand-in for the uFrame MVVM framework, which no registry serves: only the members that the
// game's scripts call. A host (Unity, or the example) calls ViewBase.Start as Unity would.
using System;

namespace uFrame.Kernel
{
    /// <summary>
    /// uFrame's event bus. Nothing in the game publishes or subscribes, so it has no members here.
    /// </summary>
    public interface IEventAggregator
    {
    }
}

namespace uFrame.IOC
{
    /// <summary>
    /// Marks a property that uFrame's container sets; without the container, the host sets it.
    /// </summary>
    public class InjectAttribute : Attribute
    {
    }
}

namespace uFrame.MVVM
{
    public class ViewModel
    {
        public ViewModel(uFrame.Kernel.IEventAggregator aggregator)
        {
        }
    }

    public abstract class ViewBase : UnityEngine.MonoBehaviour
    {
        public virtual string DefaultIdentifier
        {
            get { return GetType().Name; }
        }

        public abstract Type ViewModelType { get; }

        public ViewModel ViewModelObject { get; set; }

        protected virtual void InitializeViewModel(ViewModel model)
        {
        }

        public virtual void Bind()
        {
        }

        /// <summary>
        /// uFrame's part when Unity starts the view: with no view model bound, one of
        /// ViewModelType is made, initialized and kept; then the view binds to it.
        /// </summary>
        public void Start()
        {
            if (ViewModelObject == null)
            {
                var model = (ViewModel)Activator.CreateInstance(ViewModelType, new object[] { null });
                InitializeViewModel(model);
                ViewModelObject = model;
            }

            Bind();
        }
    }
}

// The namespaces below are only named in usings; each holds an internal marker, since a namespace
// with no type in it does not reach another assembly.
namespace uFrame
{
    internal class Marker
    {
    }
}

namespace uFrame.Attributes
{
    internal class Marker
    {
    }
}

namespace uFrame.MVVM.Bindings
{
    internal class Marker
    {
    }
}

namespace uFrame.MVVM.Services
{
    internal class Marker
    {
    }
}

namespace uFrame.Kernel.Serialization
{
    internal class Marker
    {
    }
}

namespace uFrame.Serialization
{
    internal class Marker
    {
    }
}

namespace Invert.uFrame
{
    internal class Marker
    {
    }
}

namespace Invert.uFrame.Code
{
    internal class Marker
    {
    }
}

namespace Invert.StateMachine
{
    internal class Marker
    {
    }
}

/// <summary>
/// Groups a view's fields in uFrame's inspector.
/// </summary>
public class UFGroup : Attribute
{
    public UFGroup(string name)
    {
    }
}
