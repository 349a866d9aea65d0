/// <summary>
/// Which axes MouseLock turns about: both, X (yaw) only, or Y (pitch) only.
/// </summary>
public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
