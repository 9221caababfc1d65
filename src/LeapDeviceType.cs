/** Describes the Leap Service's tracking priority mode. */
public enum LeapDeviceType
{
  /** Tracking mode is invalid. */
  Invalid = 0,
  /** Tracking data is limited to data suitable for manipulating user interface
   * elements and basic gesture recognition, and will be available over a USB connection.
   * Visualization is strongly recommended for applications using this mode.
   * To run in this mode, set the mode flag when initializing the Leap Motion Service
   * or select the mode in the tracking settings of the control panel.
   */
   Peripheral = 1,
   /** Tracking data (such as bone tracking and direct manipulation) is
   * designed to work within an interactive application and may not be
   * available over a USB connection.
   * Visualization is an optional aid to convey what the sensor is observing
   * if the image streaming is enabled for your application in the tracking
   * settings of the control panel.
   */
   Dragonfly = 2
}
