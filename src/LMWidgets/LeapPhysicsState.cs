using UnityEngine;


namespace LMWidgets
{
    /// <summary>
    /// Reports the slider interaction state.
    /// </summary>
    public enum LeapPhysicsState
    {
        /// <summary>
        /// The widget is being touched.
        /// </summary>
        Interacting,
        /// <summary>
        /// The widget is moving back after being released.
        /// </summary>
        Reflecting,
        Disabled, 
    }

}
