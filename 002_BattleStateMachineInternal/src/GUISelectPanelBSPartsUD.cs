using UnityEngine;

/// <summary>
/// A scrolling list whose rows are built from a template, selectParts.
/// </summary>
public class GUISelectPanelBSPartsUD : GUISelectPanelBSUD
{
	/// <summary>The row template.</summary>
	public GameObject selectParts;

	/// <summary>The template's widget, whose width and height make the pitch of the rows.</summary>
	protected UIWidget selectCollider;

	public int partsCount;

	public float verticalMargin;
	public float verticalBorder;
	public float horizontalMargin;
	public float horizontalBorder;

	protected override void Awake()
	{
		base.Awake();
	}

	protected override void Update()
	{
		base.Update();
	}

	/// <summary>
	/// Removes the rows built before and takes the template's size.
	/// </summary>
	public void InitBuild()
	{
		foreach (GUIListPartBS part in partObjs)
		{
			if (part != null)
			{
				Destroy(part.gameObject);
			}
		}
		partObjs.Clear();
		selectCollider = (selectParts != null) ? selectParts.GetComponent<UIWidget>() : null;
	}

	/// <summary>
	/// A new row from the template, on this list.
	/// </summary>
	public GameObject AddBuildPart()
	{
		GameObject part = (GameObject)Instantiate(selectParts);
		part.transform.SetParent(transform);
		part.SetActive(true);
		partObjs.Add(part.GetComponent<GUIListPartBS>());
		return part;
	}

	/// <summary>
	/// The layout of count rows in columns: the row pitch, the list's height and the first row's y.
	/// </summary>
	public PanelBuildData CalcBuildData(int columns, int count)
	{
		PanelBuildData data = new PanelBuildData();
		int rows = (count + columns - 1) / columns;
		data.pitchH = selectCollider.height + verticalMargin;
		data.lenH = rows * data.pitchH + verticalBorder * 2.0f;
		data.startY = data.lenH / 2 - verticalBorder - data.pitchH / 2;
		return data;
	}
}

public class PanelBuildData
{
	public float startY;
	public float pitchH;
	public float lenH;
}
