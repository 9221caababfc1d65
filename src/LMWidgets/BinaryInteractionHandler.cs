/*
 * Declares start and end events, each carrying an EventArg of type T.
 */
using UnityEngine;

namespace LMWidgets {
	public interface BinaryInteractionHandler<T> {
		
        event System.EventHandler<EventArg<T>>  StartHandler;
        event System.EventHandler<EventArg<T>>  EndHandler;
    }

}
