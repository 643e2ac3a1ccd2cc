using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DigitalRubyShared
{
    /// <summary>Bit mask representing each concievable DPad item</summary>
    [Flags]
    public enum FingersDPadItem
    {
        /// <summary>None has been selected</summary>
        None = 0,

        /// <summary>Up dpad item</summary>
        Up = 1 << 0,

        /// <summary>Right dpad item</summary>
        Right = 1 << 1,

        /// <summary>Down dpad item</summary>
        Down = 1 << 2,

        /// <summary>Left dpad item</summary>
        Left = 1 << 3,

        /// <summary>Center dpad item</summary>
        Center = 1 << 4
    }

    /// <summary>Possible gesture recognizer states</summary>
    public enum GestureRecognizerState
    {
        /// <summary>The gesture recognizer is possible, but has not yet registered a valid action</summary>
        Possible = 1,

        /// <summary>The recognizer is in the process of transitioning from possible to executing, has not hit its minimum touch time or distance yet</summary>
        Began = 2,

        /// <summary>The recognizer is executing the action - some gestures will continue executing until all touches end, others will mark as ended immediately</summary>
        Executing = 4,

        /// <summary>The recognizer has ended (been recognized)</summary>
        Ended = 8,

        /// <summary>The recognizer is pending an end, such as a slow swipe that will check if it should end or continue until touch fingers are removed</summary>
        EndPending = 16,

        /// <summary>The recognizer has failed</summary>
        Failed = 32,
    }

    /// <summary>Touch phase - copy of UnityEngine.TouchPhase - the wonderful thing about Unity is you can actually count on it to be maintained across versions</summary>
    public enum TouchPhase
    {
        /// <summary>Invalid touch</summary>
        Unknown,

        /// <summary>Touch just began</summary>
        Began,

        /// <summary>Touch is in progress</summary>
        Stationary,

        /// <summary>Touch is moved</summary>
        Moved,

        /// <summary>Touch is ended</summary>
        Ended,

        /// <summary>Touch is cancelled</summary>
        Cancelled
    }

    /// <summary>Delegate for when a gesture recognizer state has updated</summary>
    /// <param name="gesture">Gesture recognizer</param>
    public delegate void GestureRecognizerStateUpdatedDelegate(GestureRecognizer gesture);

    /// <summary>Delegate for when fingers are updated</summary>
    /// <param name="gesture">Gesture that needs processing of touches</param>
    /// <param name="touches">List of touches with any new ones, updated ones or removed ones</param>
    public delegate void GestureRecognizerUpdated(GestureRecognizer gesture, System.Collections.Generic.ICollection<GestureTouch> touches);

    /// <summary>A component entry specifically for each component has.</summary>
    [Serializable]
    public struct ImageGestureRecognizerComponentScriptImageEntry
    {
        /// <summary>Key for this image set</summary>
        [Tooltip("Key")]
        public string Key;

        /// <summary>Score padding, higher values requires more of an exact match</summary>
        [Tooltip("Score padding, makes it easier to match"), Range(0.0f, 0.5f)]
        public float ScorePadding;

        /// <summary>Comma separated list of hex format ulong for each row, separated by newlines.</summary>
        [Tooltip("Comma separated list of hex format ulong for each row, separated by newlines."), TextArea(1, 8)]
        public string Images;
    }

    /// <summary>Possible directions for a swipe. Any is modified by the IgnoreAxis property.</summary>
    public enum SwipeGestureRecognizerDirection
    {
        /// <summary>Left direction</summary>
        Left = 0,

        /// <summary>Right direction</summary>
        Right = 1,

        /// <summary>Down direction</summary>
        Down = 2,

        /// <summary>Up direction</summary>
        Up = 3,

        /// <summary>No direction - pretty much useless unless you are using the IgnoreAxis property</summary>
        Any = 4
    }

    /// <summary>Defines the method in which a swipe gesture ends</summary>
    public enum SwipeGestureRecognizerEndMode
    {
        /// <summary>End the swipe as soon as the swipe is determined</summary>
        EndImmediately,

        /// <summary>End the swipe when finger lifts up, but continue to send update messages</summary>
        EndContinusously,

        /// <summary>End the swipe when the finger lifts up - no further messages will be sent about the swipe</summary>
        EndWhenTouchEnds
    }
}
