/*
 * Shows a monster's icon and tells a tap from a long press by one timestamp: a touch stores its
 * time, and whichever of release or Update's 0.5 s check comes first clears it, so only one action
 * fires.
 */
using System;
using UnityEngine;

/// <summary>
/// A monster's icon: its texture from the monster's id; a tap calls the short-touch action, a press held for
/// LONG_TOUCH_TIME the long-touch one.
/// </summary>
public class GUIMonsterIcon : GUICollider
{
	private const float LONG_TOUCH_TIME = 0.5f;

	private Action<MonsterDataMng.MonsterData> touchActS;
	private Action<MonsterDataMng.MonsterData> touchActL;
	/// <summary>
	/// -1 while no press is pending; both actions check it, so they exclude each other.
	/// </summary>
	private float touchBeganTime = -1;

	public MonsterDataMng.MonsterData Data { get; set; }

	public void SetTouchAct_S(Action<MonsterDataMng.MonsterData> act)
	{
		touchActS = act;
	}

	public void SetTouchAct_L(Action<MonsterDataMng.MonsterData> act)
	{
		touchActL = act;
	}

	public DepthController GetDepthController()
	{
		return GetComponent<DepthController>();
	}

	public override void ShowGUI()
	{
		base.ShowGUI();
		UITexture icon = GetComponentInChildren<UITexture>();
		if (icon != null && Data != null)
		{
			NGUIUtil.ChangeUITextureFromFile(icon, MonsterDataMng.Instance().GetMonsterIconPathByID(Data.monsterMG.monsterId));
		}
	}

	public override void OnTouchBegan(Touch touch, Vector2 pos)
	{
		base.OnTouchBegan(touch, pos);
		touchBeganTime = Time.time;
	}

	public override void OnTouchEnded(Touch touch, Vector2 pos, bool flag)
	{
		base.OnTouchEnded(touch, pos, flag);
		// A press held for 0.5 s has already run the long action and cleared the time, so its
		// release calls nothing here.
		if (flag && touchBeganTime >= 0 && touchActS != null)
		{
			touchActS(Data);
		}
		touchBeganTime = -1;
	}

	protected override void Update()
	{
		base.Update();
		if (touchBeganTime >= 0 && Time.time - touchBeganTime >= LONG_TOUCH_TIME)
		{
			touchBeganTime = -1;
			if (touchActL != null)
			{
				touchActL(Data);
			}
		}
	}
}
