using UnityEngine;

public class SetRenderQueue : MonoBehaviour
{
	public int renderQueue;

	// Use this for initialization
	void Awake ()
	{
		// Overrides the draw order of every active renderer under this object. Each renderer gets
		// its own material copy.
		Renderer[] childrenRenderers = gameObject.GetComponentsInChildren<Renderer>();
		for (int i = 0; i < childrenRenderers.Length; i++) {
			childrenRenderers [i].material.renderQueue = renderQueue;
		}
	}
	
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
