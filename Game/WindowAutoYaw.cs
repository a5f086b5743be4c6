using UnityEngine;

/// <summary>
/// Simple script that has the window panels bend as they approach the edge of the screen.
/// </summary>

[AddComponentMenu("NGUI/Examples/Window Auto-Yaw")]
public class WindowAutoYaw : MonoBehaviour
{
	/// <summary>
	/// Manually set the 'Update' order, in case another script needs it
	/// </summary>

	public int updateOrder;

	/// <summary>
	/// Camera used for rendering.
	/// </summary>

	public Camera uiCamera;

	/// <summary>
	/// Maximum amount of rotation.
	/// </summary>

    public float yawAmount = 20f;

	private Transform mTrans;

	void OnDisable ()
	{
		// Puts the window back flat, so it is not left tilted while disabled.
		mTrans.localRotation = Quaternion.identity;
	}

	void OnEnable ()
	{
		if (uiCamera == null)
		{
			uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		}
		mTrans = transform;
	}

	void Update ()
	{
		if (uiCamera != null)
		{
			Vector3 pos = uiCamera.WorldToViewportPoint(mTrans.position);
			// Viewport x of 0..1 becomes -1..1 times yawAmount; with 20, x = 0.75 gives a 10
			// degree yaw and the screen centre gives none.
			mTrans.localRotation = Quaternion.Euler(0f, (pos.x * 2f - 1f) * yawAmount, 0f);
		}
	}
}
