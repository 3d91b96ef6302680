/*
 * A single row of the menu list. It finds its NAME and BTN_SELECT children in Awake, then shows
 * the name of its MenuData whenever that data is assigned. Touch callbacks are ignored while
 * activeCollider is false. A touch whose end point lies within 40 pixels of where it began counts
 * as a tap. OnClickedBtnSelect passes the row's MenuData to the static
 * GUIScreenMenu.OnClickedSelect, which chooses what to do from the row index.
 */
using UnityEngine;

public class GUIListPartsMenu : GUIListPartBS
{
	private MenuData menuData = null;

	private GameObject goName = null;		//名前
	private GameStringsFont gsfName = null;	//名前

	private GameObject goBtnSelect = null;  //ボタン選択
	private GUICollider colBtnSelect = null;  //ボタン選択

	private bool isTouchEndFromChild = false;

	public  MenuData MData
    {
        get { return menuData; }
        // Assigning data redraws the row at once, so GUISelectPanelMenu.AllBuild only sets the
        // position and then this property.
        set { menuData = value; ShowGUI(); }
    }

    protected override void Awake()
    {
        base.Awake();
		// Children are matched by exact name; gsfName stays null if no NAME child exists, and
		// ShowGUI then skips the text update.
		foreach(Transform tr in this.transform)
		{
			if(tr.name == "NAME") 
			{
				goName = tr.gameObject;	

				//ローカライズ用フォントの貼り付け
				if(goName != null)
				{
					gsfName = goName.GetComponent<GameStringsFont>();

				}
				continue;
			}
			if(tr.name == "BTN_SELECT") 
			{
				goBtnSelect = tr.gameObject;

				continue;
			}
		}
	}

	protected override void InitChild(Transform tran)
	{
		base.InitChild(tran);

	}

	public override void ShowGUI()
	{
		base.ShowGUI();

		if(gsfName !=null)
		{
			// Reads MData.name, so MData must be set before ShowGUI runs this line.
			gsfName.text = this.MData.name;
		}
    }

    //---------------------------
    public override void OnTouchBegan(Touch touch, Vector2 pos)
    {
        if (activeCollider == false) return;
		base.OnTouchBegan(touch,pos);

        // Reset at the start of every touch so the flag only reflects the current gesture.
        isTouchEndFromChild = false;

    }

    public override void OnTouchMoved(Touch touch, Vector2 pos)
    {
        if (activeCollider == false) return;

        base.OnTouchMoved(touch, pos);
    }

    public override void OnTouchEnded(Touch touch, Vector2 pos, bool flag)
    {
        if (activeCollider == false) return;

        base.OnTouchEnded(touch,pos, flag);

        if (MData != null) {
            //指の移動量でタップしたかを調査 40px以下の移動量だったらタップしたとみて、以下処理へ
            Vector2 v = beganPostion - pos; float f = v.magnitude;
            // Distance between start and end point, e.g. began (100,100) and ended (120,130) gives
            // about 36 pixels, which counts as a tap; 40 or more counts as a drag.
            if (f < 40.0f)
            {
                //エンドメッセージを下のオブジェクトが受けとってない、と言うフラグ
                if (isTouchEndFromChild == false)
                {
                }
            }

        }
    }

    private void OnClickedBtnSelect()
    {
        // Hands this row's data to the static menu handler, which needs no screen instance.
        GUIScreenMenu.OnClickedSelect(MData);
    }

    protected override void Update()
    {
        base.Update();

    }

    //---------------------------
    protected override void OnDestroy()
    {
        base.OnDestroy();

    }
}

public class MenuData
{
	public string name;
	public int    idx;
}
