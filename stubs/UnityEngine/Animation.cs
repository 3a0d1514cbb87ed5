// Stand-in for Unity's engine (UnityEngine): Animator state, kept but not animated.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public int shortNameHash { get; internal set; }
    }

    public class Animator : Behaviour
    {
        int state;
        public float speed = 1f;

        // A fixed 32-bit FNV-1a of the UTF-8 name, the same in every run.
        public static int StringToHash(string name)
        {
            uint h = 2166136261;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name)) h = (h ^ b) * 16777619;
            return (int)h;
        }

        public void Play(int stateNameHash) { state = stateNameHash; }
        public void Play(string stateName) { state = StringToHash(stateName); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { shortNameHash = state }; }

        public void SetTrigger(int id) { }
    }
}
