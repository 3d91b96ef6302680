/*
 * Debug panel for this object: Start caches its Renderer and MaterialController and turns both
 * off, then each OnGUI pass draws a toggle that switches both together, two sliders that write the
 * controller's UV scroll, and labels that read back the material's U and V animation speeds.
 */
using UnityEngine;

public class TestCube : MonoBehaviour
{
	private  Renderer  renderer;
	private  MaterialController  materialController;

	private void Start()
	{
		this.renderer = this.GetComponent<Renderer>();
		this.materialController = this.GetComponent<MaterialController>();

		renderer.enabled = false;
		materialController.enabled = false;
	}

	private void OnGUI()
	{
		GUILayout.BeginArea(new Rect(Screen.width * 0.25f, 0, 500, 100));
		GUILayout.BeginVertical();
		// The toggle's state comes from renderer.enabled and is written to both components, so
		// they always switch as a pair.
		renderer.enabled = materialController.enabled = GUILayout.Toggle(renderer.enabled, new GUIContent("Enabled"));
		GUILayout.BeginHorizontal();
		GUILayout.Label(new GUIContent("U: "), GUILayout.Width(30));
		// Each slider starts from the current uvScroll component, clamped to 0–10, so values carry
		// over from one GUI pass to the next.
		float u = GUILayout.HorizontalSlider(materialController.uvScroll.x, 0, 10);
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label(new GUIContent("V: "), GUILayout.Width(30));
		float v = GUILayout.HorizontalSlider(materialController.uvScroll.y, 0, 10);
		GUILayout.EndHorizontal();
		materialController.uvScroll = new Vector2(u, v);
		GUILayout.BeginHorizontal();
		GUILayout.Label(new GUIContent("U: " + renderer.material.GetFloat("_UAnimSpeed")));
		GUILayout.Label(new GUIContent("V: " + renderer.material.GetFloat("_VAnimSpeed")));
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
