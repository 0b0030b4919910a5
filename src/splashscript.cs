using UnityEngine;

public class splashscript : MonoBehaviour
{
	// Use this for initialization
	public Texture TaptoCon;

	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
		// Any key or tap loads the next scene in build order.
		if (Input.anyKeyDown) {
			Application.LoadLevel (Application.loadedLevel + 1);
		}
	}

	void OnGUI ()
	{
		GUI.DrawTexture (new Rect (0, 0,Screen.width ,Screen.height), TaptoCon);
	}
}
