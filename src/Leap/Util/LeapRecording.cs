/*
 * Defines the direction and status values of a system wipe, which SystemWipeInfo bundles with a
 * float progress.
 */
using System;

namespace Leap.Util
{
  public enum Direction
  {
    Invalid = 0,
    Up = 1,
    Down = 2
  }

  public enum Status
  {
    Invalid = 0,
    ErrorCannotAccessImages = 1,
    Idle = 2,
    SwipeBegin = 3,
    SwipeUpdate = 4,
    SwipeComplete = 5,
    SwipeAbort = 6,
    InfoQueueEmpty = 7
  }

  public struct SystemWipeInfo
  {
    public Util.Direction Direction;
    public Util.Status Status;
    public float Progress;
  }
}
