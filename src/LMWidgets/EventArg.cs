using UnityEngine;

namespace LMWidgets
{
    /// <summary>
    /// Event data that the interaction handlers raise for a payload of type T.
    /// </summary>
    public class EventArg<T> : System.EventArgs
    {
    }
}
