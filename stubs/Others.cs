// Stand-ins for UniRx, DOTween (DG.Tweening), GUIAnimator and SQLite4Unity3d, which no registry
// serves: the game's scripts only name them in usings, and UniRx's ObservableExtensions in an alias.
// A namespace with no type in it does not reach another assembly, so each holds an internal marker.
namespace UniRx
{
    public static class ObservableExtensions
    {
    }
}

namespace DG.Tweening
{
    internal class Marker
    {
    }
}

namespace GUIAnimator
{
    internal class Marker
    {
    }
}

namespace SQLite4Unity3d
{
    internal class Marker
    {
    }
}
