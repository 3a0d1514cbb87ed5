// Stand-in for Unity's engine (UnityEngine): the host side that the Unity player does
// (frame loop, scene and prefab registry, input, settings). Used by player/ and tests/.
namespace UnityEngine
{
    public static partial class Host
    {
    }
}
