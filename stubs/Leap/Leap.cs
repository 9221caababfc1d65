// Stand-in for the Leap Motion device and its SDK (namespace Leap), which are not on these machines:
// only the members src/Touch.cs calls, plus Device, through which host/ sets what the device sees.
// It tracks nothing: the fingertips it sees are the ones the host gives it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Leap
{
    // host: the device's state for the run.
    public static class Device
    {
        public static readonly HashSet<Gesture.GestureType> Gestures = new HashSet<Gesture.GestureType>();
        public static readonly Dictionary<string, float> Saved = new Dictionary<string, float>();
        public static readonly List<Pointable> Seen = new List<Pointable>();
    }

    public class Controller
    {
        public Config Config { get; } = new Config();

        public void EnableGesture(Gesture.GestureType type) { Device.Gestures.Add(type); }
        public Frame Frame() { return new Frame(); }
        public void Dispose() { }
    }

    public class Config
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public void SetFloat(string key, float value) { values[key] = value; }

        public void Save()
        {
            foreach (var value in values)
                Device.Saved[value.Key] = value.Value;
        }
    }

    public class Gesture
    {
        public enum GestureType { TYPE_KEY_TAP }
    }

    public class Frame
    {
        public PointableList Pointables { get; } = new PointableList(Device.Seen);
        public InteractionBox InteractionBox { get; } = new InteractionBox();
    }

    public class PointableList : List<Pointable>
    {
        public PointableList(IEnumerable<Pointable> pointables) : base(pointables) { }

        // The pointable nearest the screen; an invalid one where the device sees none.
        public Pointable Frontmost => this.OrderBy(p => p.StabilizedTipPosition.z).FirstOrDefault() ?? new Pointable();
    }

    public class Pointable
    {
        public enum Zone { ZONE_NONE, ZONE_HOVERING, ZONE_TOUCHING }

        public Vector StabilizedTipPosition = new Vector(0, 0, 0);
        public Zone TouchZone;
    }

    public class Vector
    {
        public float x, y, z;
        public Vector(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    // A fixed box above the device, in mm.
    public class InteractionBox
    {
        static readonly Vector Center = new Vector(0, 200, 0), Size = new Vector(200, 200, 200);

        public Vector NormalizePoint(Vector position)
        {
            return new Vector(Normalize(position.x, Center.x, Size.x), Normalize(position.y, Center.y, Size.y), Normalize(position.z, Center.z, Size.z));
        }

        static float Normalize(float value, float center, float size) { return Math.Clamp((value - center) / size + 0.5f, 0, 1); }
    }
}
