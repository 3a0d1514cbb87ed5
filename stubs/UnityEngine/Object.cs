// Stand-in for Unity's engine (UnityEngine): the object model. Plain: no rendering, audio or physics.
namespace UnityEngine
{
    public partial class Object
    {
        public string name { get; set; }
    }

    public partial class Component : Object
    {
    }

    public partial class Behaviour : Component
    {
    }

    public partial class MonoBehaviour : Behaviour
    {
    }

    public sealed partial class GameObject : Object
    {
    }

    public partial class Transform : Component
    {
    }

    public sealed partial class RectTransform : Transform
    {
    }
}
