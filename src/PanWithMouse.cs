using UnityEngine;

/// <summary>
/// Attaching this script to a camera will make it pan around based on the touch movement.
/// </summary>

[AddComponentMenu("NGUI/Examples/Pan With Mouse")]
public class PanWithMouse : MonoBehaviour
{
	/// <summary>
	/// Maximum sway in degrees: 5 around the vertical axis, 3 around the horizontal one.
	/// </summary>
	public Vector2 degrees = new Vector2(5f, 3f);
	public float range = 1f;

	Transform mTrans;
	Quaternion mStart;
	Vector2 mRot = Vector2.zero;
	Vector3 pos;

	void Start ()
	{
		mTrans = transform;
		mStart = mTrans.localRotation;
		// Held at the screen centre until a touch, so the camera starts level.
		pos = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
	}

	void Update ()
	{
		float delta = Time.deltaTime;
		
		if(Input.touchCount > 0)
			pos = Input.GetTouch(0).position;
		
		
		
		float halfWidth = Screen.width * 0.5f;
		float halfHeight = Screen.height * 0.5f;
		// Range is held at 0.1 or more so the division below never blows up.
		if (range < 0.1f) range = 0.1f;

		// Offset from screen centre as -1..1, e.g. pos.x 0 on a 1000 px screen gives (0-500)/500 =
		// -1.
		float x = Mathf.Clamp((pos.x - halfWidth)  / halfWidth  / range, -1f, 1f);
		float y = Mathf.Clamp((pos.y - halfHeight) / halfHeight / range, -1f, 1f);

		// Eases toward the target at about 5 times frame time per frame, so the sway is smooth
		// rather than instant.
		mRot = Vector2.Lerp(mRot, new Vector2(x, y), delta * 5f);
		mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * degrees.y, mRot.x * degrees.x, 0f);
	}
}
