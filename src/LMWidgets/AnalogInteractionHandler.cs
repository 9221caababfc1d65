/*
 * Extends the binary start and end events with a change event.
 */
using UnityEngine;

namespace LMWidgets
{
    public interface AnalogInteractionHandler<T> : BinaryInteractionHandler<T>
    {
        event System.EventHandler<EventArg<T>> ChangeHandler;
    }
}
