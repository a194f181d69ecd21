/*
 * Turns its object with the mouse while enabled: with axes MouseX (the player) the "Mouse X" axis
 * turns it about the vertical axis; with MouseY (the camera) the "Mouse Y" axis tilts it up and
 * down between minimumY and maximumY. menus and cameraIntro switch it on and off through enabled.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour {
	public enum RotationAxes { MouseX, MouseY }
	public RotationAxes axes;
	public float sensitivity = 5;
	public float minimumY = -60;
	public float maximumY = 60;
	private float rotationY;

	void Update () {
		if (axes == RotationAxes.MouseX) {
			transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivity, 0);
		}
		else {
			rotationY = Mathf.Clamp(rotationY + Input.GetAxis("Mouse Y") * sensitivity, minimumY, maximumY);
			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}
	}
}
