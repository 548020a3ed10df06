/*
 * Sets the shared material's main texture to tex[changeTex] and plays a completion sound.
 * changeTex must be a valid index into tex. Pressing U runs the same swap.
 */
using UnityEngine;

public class Cake_SideToppingTextureChange : MonoBehaviour {

	public Texture2D[] tex;
	public Material mat;
	public int changeTex;

	SoundController soundController;
		
	void Start () 
	{
		soundController = FindObjectOfType<SoundController>();
	}

	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.U)) {
			ChangeSideToppingTexture ();
		}
	}
	
	public void ChangeSideToppingTexture() 
	{
		mat.SetTexture ("_MainTex", tex [changeTex]);
		soundController.PlayDoneEffectSound ();
	}
}
