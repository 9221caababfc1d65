/// <summary>
/// Lists a recorder's states: stopped, paused, recording and playing.
/// </summary>
public enum RecorderState
{
  Stopped = 0,
  Paused = 1,
  Recording = 2,
  Playing = 3
}
