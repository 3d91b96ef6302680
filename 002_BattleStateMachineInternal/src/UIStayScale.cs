/*
 * Cancels the parent's x and y scale on every frame, so this object keeps its own size.
 */
using UnityEngine;

public class UIStayScale : MonoBehaviour
{
	Vector3 vs = new Vector3(1.0f, 1.0f, 1.0f);

	protected virtual void Awake()
	{
	}
	
	protected virtual void Start()
	{
	}
	
	// Update is called once per frame
	protected virtual void Update()
	{
		// Needs a parent transform; uses the parent's local scale only, not the full chain.
		float x = this.gameObject.transform.parent.gameObject.transform.localScale.x;
		float y = this.gameObject.transform.parent.gameObject.transform.localScale.y;
		// A zero scale is treated as 1 to avoid dividing by zero.
		if(x == 0.0f) x = 1.0f;
		if(y == 0.0f) y = 1.0f;
		// Example: parent scale (2, 0.5) gives this object (0.5, 2); z stays 1.
		vs.x = 1.0f/x;
		vs.y = 1.0f/y;
		this.gameObject.transform.localScale = vs;
	}

	protected virtual void OnDestroy()
	{
	}
}
