using System;
using System.Linq;
using UnityEngine;

// The UI jobs: the menu screen.
public static class Screens
{
    /// <summary>The UI root with the menu screen, changed to it behind the black fade.</summary>
    public static GUIMain OpenMenu()
    {
        GUIMain root = Scene.UIRoot();
        GameObject screen = new GameObject("UIMenu");
        screen.transform.SetParent(root.transform);
        screen.AddComponent<GUIScreenMenu>();
        GUIMain.FadeBlackReqScreen("UIMenu");
        Runner.RunUntil(() => !GUIMain.IsBarrierON());
        return root;
    }

    public static int Menu(string action)
    {
        GUIMain root = OpenMenu();
        PrintRows();

        GUIListPartsMenu[] rows = Rows();
        if (action == "drag")
        {
            Vector3 from = rows[1].transform.position;
            Scene.Touch(from, from + new Vector3(0, 200, 0), 5);
            Console.WriteLine("dragged up 200");
            Runner.RunUntil(() => false, 30);
            PrintRows();
        }
        else
        {
            GUIListPartsMenu row = rows[int.Parse(action)];
            Console.WriteLine("tap " + row.MData.name);
            Scene.Touch(row.transform.position, row.transform.position);
            Runner.RunUntil(() => !GUIMain.IsBarrierON());
        }
        Console.WriteLine("screen: " + GUIManager.CurrentScreenName);
        Console.WriteLine("dialogs: " + string.Join(", ", root.GetComponentsInChildren<CMD>().Select(d => d.name)));
        return 0;
    }

    public static GUIListPartsMenu[] Rows()
    {
        return GUIMain.GetUIRoot().GetComponentsInChildren<GUIListPartsMenu>(true).Where(r => r.MData != null).ToArray();
    }

    private static void PrintRows()
    {
        foreach (GUIListPartsMenu row in Rows())
        {
            Console.WriteLine("  row {0,-6} y {1,7:F1} {2}", row.MData.name, row.transform.position.y, row.gameObject.activeSelf ? "shown" : "hidden");
        }
    }
}
