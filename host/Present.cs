using System;
using System.Linq;
using UnityEngine;

// The present box against the server stand-in: opened as GUIMain.ShowCommonDialog does, then one action.
public static class Present
{
    public static CMD_ModalPresent Open()
    {
        GameServer.Server.Start();
        Scene.UIRoot();
        GameObject master = new GameObject("MasterData");
        master.AddComponent<MstDataUtilSoul>();
        master.AddComponent<MstDataUtilAssetCategory>();
        MstDataUtilResources.Load(() => { });
        CMD_ModalPresent box = (CMD_ModalPresent)GUIMain.ShowCommonDialog(null, "CMD_ModalPresent");
        // The wait ends when the box is destroyed (!box) or its x scale has grown past 0, or after
        // 3000 frames.
        Runner.RunUntil(() => !box || box.transform.localScale.x > 0, 3000);
        return box;
    }

    public static int Run(string[] args)
    {
        CMD_ModalPresent box = Open();
        // A box that destroyed itself while opening ends the job with exit code 2.
        if (!box)
        {
            Console.WriteLine("the present box closed");
            return 2;
        }
        Print(box);
        string action = (args.Length > 0) ? args[0] : string.Empty;
        if (action == "receive")
        {
            // N counts from 0 in Rows' top-to-bottom order, and the tap goes to that row's BTN_GET
            // child.
            Tap(Rows(box)[int.Parse(args[1])].transform.Find("BTN_GET"));
        }
        else if (action == "receive-all")
        {
            Tap(box.goAllGetButton.transform);
        }
        else if (action == "history")
        {
            Tap(box.transform.Find("BTN_CHANGE"));
        }
        else
        {
            // With no action or an unknown one, the box is printed once and the job ends.
            return 0;
        }
        CMD_ModalMessage message = null;
        // The wait lasts until a message dialog exists and the colliders are enabled again, or
        // until 300 frames pass. If no message comes, only the box is printed again.
        Runner.RunUntil(() => (message = GUIMain.GetUIRoot().GetComponentInChildren<CMD_ModalMessage>()) != null && !GUICollider.IsAllColliderDisable(), 300);
        if (message != null)
        {
            // Line breaks in the message are written as " | ", so the dialog prints on one line.
            Console.WriteLine("dialog: " + message.Title + " / " + message.Info.Replace("\n", " | "));
        }
        Print(box);
        return 0;
    }

    public static GUIListPartBS[] Rows(CMD_ModalPresent box)
    {
        // Inactive rows are included. Sorting by descending original y puts the top row first.
        return box.partParent.GetComponentsInChildren<GUIListPartBS>(true).OrderByDescending(r => r.GetOriginalPos().y).ToArray();
    }

    public static void Tap(Transform target)
    {
        Scene.Touch(target.position, target.position);
    }

    private static void Print(CMD_ModalPresent box)
    {
        Console.WriteLine("[" + box.goTITLE.GetComponent<UILabel>().text + "] " + box.goTITLE_SUB.GetComponent<UILabel>().text + " "
            + box.goTITLE_ZERO.GetComponent<UILabel>().text);
        // While the list parent is inactive, no rows are printed, only the titles.
        foreach (GUIListPartBS row in box.partParent.activeSelf ? Rows(box) : new GUIListPartBS[0])
        {
            Console.WriteLine("  " + string.Join(" | ", row.GetComponentsInChildren<UILabel>(true).Select(l => l.text)));
        }
    }
}
