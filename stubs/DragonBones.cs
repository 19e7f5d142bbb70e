/*
 * Stand-in for DragonBones' Unity runtime: UnityArmatureComponent with its animation player.
 * Plain: nothing is drawn and no animation data is read; an animation plays from Play until Stop.
 */
using UnityEngine;

namespace DragonBones
{
    public class AnimationState
    {
        public string name { get; internal set; }
        /// <summary>-1 (or 0) loops forever.</summary>
        public int playTimes { get; internal set; }
        public bool isPlaying { get; internal set; }
    }

    public class Animation
    {
        AnimationState state;
        public bool isPlaying { get { return state != null && state.isPlaying; } }
        public string lastAnimationName { get { return state?.name; } }

        /// <summary>Plays the named animation; a null or empty name plays the last one again.</summary>
        public AnimationState Play(string animationName = null, int playTimes = -1)
        {
            string name = string.IsNullOrEmpty(animationName) ? lastAnimationName : animationName;
            if (state != null) state.isPlaying = false;
            state = new AnimationState { name = name, playTimes = playTimes, isPlaying = true };
            return state;
        }

        /// <summary>Stops the named animation; null stops whatever plays.</summary>
        public void Stop(string animationName = null)
        {
            if (state != null && (animationName == null || animationName == state.name)) state.isPlaying = false;
        }
    }

    public class UnityArmatureComponent : MonoBehaviour
    {
        readonly Animation player = new Animation();
        public Animation animation { get { return player; } }
    }
}
