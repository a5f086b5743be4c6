using UnityEngine;

public class ShadowRound : MonoBehaviour {
	public Transform target;
	
	void Start () {
		// Detached so the parent's movement, rotation and scale no longer carry the shadow.
		transform.parent = null;
	}
	
	// Update is called once per frame
	void Update () {
		if(target != null) {
			// Height is pinned to y = 0, so the shadow stays on the ground plane under the target.
			transform.position = new Vector3(target.position.x, 0, target.position.z);
		}
	}
}
