/*
 * Turns press and release on a UI element into start and stop calls on the BikeController of the
 * object tagged "bikebody", with the inspector-set action choosing which pair of calls is made.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ControlButtonScript : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler {
	
	public enum myAction {
		leanBack,
		LeanForward,
		Brake,
		Accelerate
	}
	
	public myAction action;

	public void OnPointerDown(PointerEventData eventData) {
		// The bike is looked up by tag on every press, so a bike created after this button is
		// still found. With no tagged object or no controller, this throws.
		switch (action) {
		case myAction.leanBack:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().doLeanBack();
			break;
		case myAction.LeanForward:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().doLeanForward();
			break;
		case myAction.Brake:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().doBrake();
			break;
		case myAction.Accelerate:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().doAccelerate();
			break;
		}
	}
	
	/// <summary>
	/// Unity's event system sends pointer-up to the element that received the pointer-down, so
	/// dragging off the button still ends the action on release.
	/// </summary>
	public void OnPointerUp(PointerEventData eventData) {
		switch (action) {
		case myAction.leanBack:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().stopLeanBack();
			break;
		case myAction.LeanForward:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().stopLeanForward();
			break;
		case myAction.Brake:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().stopBrake();
			break;
		case myAction.Accelerate:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().stopAccelerate();
			break;
		}
	}

	/// <summary>
	/// Left empty, so leaving the button while it is held does not stop the action.
	/// </summary>
	public void OnPointerExit(PointerEventData eventData) {
	}
}
