/*
 * Gives access to the GameObject that a frame's view lives on.
 */
using UnityEngine;

public interface IFrame
{
    GameObject FrameObj { get; }
}
