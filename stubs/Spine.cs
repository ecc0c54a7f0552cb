// Stand-in for the skeleton-animation runtime (SkeletonAnimation, Spine.AnimationState, Spine.Event,
// Spine.Skeleton). There is no animation data here: the state keeps the current animation's name, and the host
// plays the timeline by firing keyed events or completing the animation. A state whose TimeScale is 0 fires nothing,
// nor does any while the game is paused (Time.timeScale 0).
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
    public Spine.AnimationState state { get; } = new Spine.AnimationState();
    public Spine.Skeleton skeleton { get; } = new Spine.Skeleton();

    public string AnimationName
    {
        get { return state.current; }
        set { state.current = value; }
    }
}

namespace Spine
{
    public class AnimationState
    {
        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

        public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);

        public float TimeScale = 1;
        internal string current;

        public event CompleteDelegate Complete;
        public event EventDelegate Event;

        public override string ToString()
        {
            return current ?? "";
        }

        /// <summary>
        /// Stand-in only: the current animation reaches its keyed event of that name.
        /// </summary>
        public void FireEvent(string name)
        {
            Play(Event, this, 0, new Event(name));
        }

        /// <summary>
        /// Stand-in only: the current animation ends.
        /// </summary>
        public void CompleteAnimation()
        {
            Play(Complete, this, 0, 1);
        }

        /// <summary>
        /// Calls each handler unless the state or the game stands still; a handler's exception is reported as the
        /// engine reports a script's.
        /// </summary>
        private void Play(System.Delegate handlers, params object[] args)
        {
            if (TimeScale == 0 || Time.timeScale == 0 || handlers == null)
            {
                return;
            }
            foreach (System.Delegate handler in handlers.GetInvocationList())
            {
                try
                {
                    handler.DynamicInvoke(args);
                }
                catch (System.Reflection.TargetInvocationException e)
                {
                    Engine.Report((MonoBehaviour)handler.Target, handler.Method.Name, e.InnerException);
                }
            }
        }
    }

    public class Event
    {
        private readonly string name;

        public Event(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class Skeleton
    {
        public float r = 1;
        public float g = 1;
        public float b = 1;
    }
}
