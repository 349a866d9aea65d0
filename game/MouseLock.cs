/*
 * Turns this object from drag input: the mouse in the Windows editor, and touch on every other
 * platform. Input only counts inside a fixed vertical strip of the screen. Drag deltas add to the
 * stored angles rotationX (yaw about up) and rotationY (pitch), which are clamped and applied
 * relative to the rotation captured in Start. Each frame, and after each new rotation, the z
 * component of the local quaternion is set to zero.
 */
using System;
using UnityEngine;

[Serializable]
public class MouseLock : MonoBehaviour
{
	/// <summary>
	/// Selects the branch: yaw and pitch, yaw only, or, for any other value, pitch only.
	/// </summary>
	public RotationAxes axes = RotationAxes.MouseXAndY;
	/// <summary>
	/// Degrees per unit of mouse axis, or per pixel of touch delta.
	/// </summary>
	public float sensitivityX = 0.5f;
	public float sensitivityY = 0.5f;
	
	/// <summary>
	/// With limits of ±360, ClampAngle only wraps yaw and never stops it.
	/// </summary>
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	/// <summary>
	/// Pitch is held within 20 degrees up or down.
	/// </summary>
	public float minimumY = -20F;
	public float maximumY = 20F;
	
	/// <summary>
	/// These angles add up across frames and are applied on top of originalRotation, not on top of
	/// the current pose.
	/// </summary>
	public float rotationX = 0F;
	public float rotationY = 0F;
    
	public Quaternion originalRotation;

    /// <summary>
    /// Screen coordinates with the origin at bottom-left, matching mouse and touch positions. The
    /// strip spans x from 0.27 to 0.82 of the width at full height, sized once when the component
    /// is created.
    /// </summary>
    private Rect rectRotate = new Rect(Screen.width*0.27f, 0, Screen.width*0.55f, Screen.height);
	
	public void  Update()
	{
        Quaternion _quaternion = transform.localRotation;
        _quaternion.z = 0;
        transform.localRotation = _quaternion;

        // Only the Windows editor uses the mouse; any other platform, including other editors,
        // reads touches.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {

            // The left button must be held with the cursor inside the strip.
            if (rectRotate.Contains(Input.mousePosition) && Input.GetMouseButton(0))
            {

                if (axes == RotationAxes.MouseXAndY)
                {
                    rotationX += Input.GetAxis("Mouse X") * sensitivityX;
                    rotationY += Input.GetAxis("Mouse Y") * sensitivityY;

                    rotationX = ClampAngle(rotationX, minimumX, maximumX);
                    rotationY = ClampAngle(rotationY, minimumY, maximumY);

                    // With original * yaw * pitch, the pitch turns about the already-yawed right
                    // axis. Using -right with +rotationY matches the AngleAxis(-rotationY, right)
                    // of the pitch-only branch.
                    Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
                    Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, -Vector3.right);

                    transform.localRotation = originalRotation * xQuaternion * yQuaternion;
                    _quaternion = transform.localRotation;
                    _quaternion.z = 0;
                    transform.localRotation = _quaternion;
                }
                else if (axes == RotationAxes.MouseX)
                {
                    rotationX += Input.GetAxis("Mouse X") * sensitivityX;
                    Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
                    transform.localRotation = originalRotation * xQuaternion;
                    _quaternion = transform.localRotation;
                    _quaternion.z = 0;
                    transform.localRotation = _quaternion;
                }
                else
                {
                    rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
                    rotationY = ClampAngle(rotationY, minimumY, maximumY);

                    Quaternion yQuaternion = Quaternion.AngleAxis(-rotationY, Vector3.right);
                    transform.localRotation = originalRotation * yQuaternion;
                    _quaternion = transform.localRotation;
                    _quaternion.z = 0;
                    transform.localRotation = _quaternion;
                }
            }
        }
        else
        {
            // The first touch inside the strip turns the object by its own delta.
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (rectRotate.Contains(Input.GetTouch(i).position))
                {
                    if (Input.touchCount > 0)
                    {
                        if (axes == RotationAxes.MouseXAndY)
                        {

                            // deltaPosition is pixels moved since the last frame. For example, a
                            // 40-pixel swipe at 0.5 sensitivity turns 20 degrees, which is already
                            // the pitch limit.
                            rotationX += Input.GetTouch(i).deltaPosition.x * sensitivityX;
                            rotationY += Input.GetTouch(i).deltaPosition.y * sensitivityY;

                            rotationX = ClampAngle(rotationX, minimumX, maximumX);
                            rotationY = ClampAngle(rotationY, minimumY, maximumY);

                            Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
                            Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, -Vector3.right);

                            transform.localRotation = originalRotation * xQuaternion * yQuaternion;



                            _quaternion = transform.localRotation;
                            _quaternion.z = 0;
                            transform.localRotation = _quaternion;
                        }
                        else if (axes == RotationAxes.MouseX)
                        {
                            rotationX += Input.GetTouch(i).deltaPosition.x * sensitivityX;
                            rotationX = ClampAngle(rotationX, minimumX, maximumX);
                            Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
                            transform.localRotation = originalRotation * xQuaternion;


                            _quaternion = transform.localRotation;
                            _quaternion.z = 0;
                            transform.localRotation = _quaternion;
                        }
                        else
                        {
                            rotationY += Input.GetTouch(i).deltaPosition.y * sensitivityY;
                            rotationY = ClampAngle(rotationY, minimumY, maximumY);

                            Quaternion yQuaternion = Quaternion.AngleAxis(-rotationY, Vector3.right);
                            transform.localRotation = originalRotation * yQuaternion;


                            _quaternion = transform.localRotation;
                            _quaternion.z = 0;
                            transform.localRotation = _quaternion;
                        }
                    }
                    // Only the first touch in the strip is used, so a second finger there is
                    // ignored.
                    break;
                }
            }
        }
	}
	
	public void  Start()
	{
		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;
		// Captured once, so setting both angles to zero returns the object to this pose.
		originalRotation = transform.localRotation;
	}
	
	/// <summary>
	/// Wraps at most once by 360 and then clamps. With min -20 and max 20: 370 becomes 10 and stays
	/// 10, 400 becomes 40 and clamps to 20, and -365 becomes -5.
	/// </summary>
	public float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp(angle, min, max);
	}
}
