/*
 * Puts the assigned texture on this object's renderer material on Awake.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class ArtModelExt: MonoBehaviour {
	public Texture	texture;
	
	void Awake () {
		this.renderer.material.mainTexture = texture;
	}
}
