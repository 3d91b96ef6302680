using UnityEngine;

/// <summary>
/// Scrolls the material's UVs: hands the scroll speed to the shader's _UAnimSpeed and _VAnimSpeed.
/// </summary>
public class MaterialController : MonoBehaviour
{
	public Vector2 uvScroll;

	private void Update()
	{
		Material material = this.GetComponent<Renderer>().material;
		material.SetFloat("_UAnimSpeed", uvScroll.x);
		material.SetFloat("_VAnimSpeed", uvScroll.y);
	}
}
