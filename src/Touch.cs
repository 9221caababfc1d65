/*
 * Each frame, reads the frontmost pointable's stabilized tip from a Leap controller that Start
 * creates and OnDestroy disposes, and logs its screen-mapped point while it is touching.
 */
using UnityEngine;
using Leap;

public class Touch : MonoBehaviour
{

	Controller controller;
	public GameObject button;
	void Start ()
	{
		controller = new Controller ();
		controller.EnableGesture (Gesture.GestureType.TYPE_KEY_TAP);
		controller.EnableGesture (Gesture.GestureType.TYPE_KEY_TAP);
		// The key-tap thresholds are set on the controller's config and then saved.
		controller.Config.SetFloat ("Gesture.KeyTap.MinDownVelocity", 10.0f);
		controller.Config.SetFloat ("Gesture.KeyTap.MinDistance", 1.0f);
		controller.Config.Save ();
	}
	
	void Update ()
	{
		Frame frame = controller.Frame();
		Pointable pointable = frame.Pointables.Frontmost;
		Vector tipPosition = pointable.StabilizedTipPosition;
		InteractionBox iBox = controller.Frame ().InteractionBox;
		Vector normalizedPoint = iBox.NormalizePoint (tipPosition);
		
		float x = normalizedPoint.x * 1024;
		// Normalized y is flipped so the top maps to 0: x 0.5 and y 0.25 give 512-576.
		float y = 768 - normalizedPoint.y * 768;
		
		if (pointable.TouchZone == Pointable.Zone.ZONE_TOUCHING) {
			Vector3 buttonPosition = button.transform.position;
				
			Debug.Log (x + "-" + y);
		}

		
	}

	void OnDestroy ()
	{
		controller.Dispose ();
	}
}
