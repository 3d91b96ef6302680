/*
 * Button that can switch its sprite, place its label and forward touches by method name. Awake
 * stores the label's starting position, so each SetText offset is applied from that position and
 * does not add up over calls.
 */
using UnityEngine;

/// <summary>
/// ×　ダイアログ構築用ボタン
/// </summary>
public class GUIUtilButton : GUICollider
{
	Vector3 orgTextPos;
	protected override void Awake()
	{
		base.Awake();

		foreach(Transform tr in transform)
		{
			if(tr.gameObject.name == "BUTTON_TEXT")
			{
				this.orgTextPos = tr.localPosition;
			}
		}
	}

	public void ChangeSpriteAndBoxCollider(string sprName)
	{
		BoxCollider bc  = gameObject.GetComponent<BoxCollider>();
		UISprite sprite = gameObject.GetComponent<UISprite>();
		sprite.spriteName = sprName;
		sprite.MakePixelPerfect();
		// After MakePixelPerfect the collider takes the sprite's pixel size, so the touch area
		// matches the new sprite.
		Vector3 vs = bc.size;
		vs.x = sprite.width;
		vs.y = sprite.height;
		bc.size = vs;
	}

	public void SetText(string text = "", float ofx=0.0f, float ofy=0.0f)
	{
		foreach(Transform tr in transform)
		{
			if(tr.gameObject.name == "BUTTON_TEXT")
			{
				tr.GetComponent<TextMesh>().text = text;
				tr.GetComponent<GameStringsFont>().text = text;
				// Starts from the position saved in Awake, so calling SetText twice with (-30,-12)
				// leaves the label at the same place.
				Vector3 vs = this.orgTextPos;
				vs.x += ofx;
				vs.y += ofy;

				tr.localPosition = vs;
			}
		}
	}

	public void SetTouchCallBack(GameObject go, string invokeMethodName)
	{
		// Looks up the GUICollider on this same GameObject and stores the target object and method
		// name that it will invoke.
		GUICollider csCol = gameObject.GetComponent<GUICollider>();
		csCol.CallBackClass = go;
		csCol.MethodToInvoke = invokeMethodName;
	}

	public void SetPos(Vector3 pos)
	{
		GUICollider csCol = gameObject.GetComponent<GUICollider>();
		csCol.SetOriginalPos(pos);
	}
}
