/*
 * Base screen that adds a shared "Next" button the first time it is shown. The button's touch
 * callback is the method name "JobButtonTouched" on this GameObject.
 */
using UnityEngine;

public class GUIScreenBase : GUIScreen
{
	GameObject goNextButton = null;
	GUIUtilButton csNextButton = null;

	protected override void Awake()
	{
		base.Awake();
	}

	private void SetCommonUI()
	{
		//「Next」
		if(this.goNextButton == null)
		{
			this.goNextButton = GUIManager.LoadCommonGUI("Util/Button", this.gameObject);
			csNextButton = this.goNextButton.GetComponent<GUIUtilButton>();
			csNextButton.ChangeSpriteAndBoxCollider("Button1");
			// Callback is bound by string, so renaming JobButtonTouched breaks the link.
			csNextButton.SetTouchCallBack(this.gameObject, "JobButtonTouched");
			csNextButton.SetPos(this.gameObject.transform.localPosition);
			csNextButton.SetText("Next", -30.0f,-12.0f);
		}
	}

	public override void ShowGUI()
	{
		SetCommonUI();
		base.ShowGUI();
	}

	public override void HideGUI()
	{
		base.HideGUI();
	}

	protected override void Update()
	{
	}

	public void JobButtonTouched()
	{

	}
}
