// The start: a console program that does Unity's part for each job (see README.md).
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using LitJson;
using PersistentData;
using PriraRa;

/// <summary>
/// One record of the lookup file's JSON array. Its id and id2 fields are the keys that BinarySearch
/// is told to compare by name.
/// </summary>
public class LookupRecord
{
    public string id;
    public string id2;
    public string name;
}

public static class Program
{
    public static int Main(string[] args)
    {
        // The first argument picks the job. No argument, or an unknown one, falls through to the
        // usage line and exit code 1.
        switch (args.Length > 0 ? args[0] : string.Empty)
        {
        case "lookup":
            // Without a fourth argument, id2 is null and the single-key search is used.
            return Lookup(args[1], args[2], (args.Length > 3) ? args[3] : null);
        case "save":
            return Save(args[1], args[2]);
        case "load":
            return Load(args[1]);
        case "pinch":
            return Helpers.Pinch();
        case "loading":
            // The loading job uses "LOADING" when no word is given.
            return Helpers.Loading((args.Length > 1) ? args[1] : "LOADING");
        case "multi":
            return Multi.Run(args.Skip(1).ToArray());
        case "banner":
            return Downloads.Banner(args.Skip(1).ToArray());
        case "download":
            return Downloads.Download();
        case "transfer":
            return Downloads.Transfer(args[1], args[2], args.Skip(3).ToArray());
        case "present":
            return Present.Run(args.Skip(1).ToArray());
        case "battle":
            return Battle.Run(args.Skip(1).ToArray());
        case "menu":
            // The menu job uses "1" when no row is given.
            return Screens.Menu((args.Length > 1) ? args[1] : "1");
        }
        Console.WriteLine("usage: host lookup FILE ID [ID2] | save FILE TEXT | load FILE | pinch | loading [WORD] | menu [ROW|drag] | multi CALL [ARGS] [+ CALL ...] | banner ID=URL... | download | transfer FOLDER ROOT EXT... | present [receive N|receive-all|history] | battle [SETTINGS [SEED]]");
        return 1;
    }

    private static int Lookup(string file, string id, string id2)
    {
        LookupRecord[] records = JsonMapper.ToObject<LookupRecord[]>(File.ReadAllText(file));
        // Each search covers indices 0 through Length - 1 inclusive. Being binary searches, they
        // only find a record when the records are ordered by the keys searched.
        LookupRecord found = (id2 == null)
            ? Algorithm.BinarySearch(records, id, 0, records.Length - 1, "id")
            : Algorithm.BinarySearch(records, id, id2, 0, records.Length - 1, "id", "id2");
        Console.WriteLine((found == null) ? "no record with id " + id : JsonMapper.ToJson(found));
        // Exit code 0 means a record was found and 2 means none was. The other jobs here also
        // return 2 for failure.
        return (found == null) ? 2 : 0;
    }

    private static int Save(string file, string text)
    {
        Type error = null;
        // Write runs as an enumerator that Step drives to its end. The error callback receives the
        // exception's type, so a null error means the write succeeded.
        Step(new FileControlHelper().Write(file, text, e => error = e));
        Console.WriteLine((error == null) ? "saved " + file : "error " + error.Name);
        return (error == null) ? 0 : 2;
    }

    private static int Load(string file)
    {
        Type error = null;
        string text = null;
        // Read reports a failure through its first callback and passes the file's text to its
        // second.
        Step(new FileControlHelper().Read(file, e => error = e, data => text = data));
        Console.WriteLine((error == null) ? text : "error " + error.Name);
        return (error == null) ? 0 : 2;
    }

    // Steps an enumerator until it ends, one frame at a time, as Unity steps a coroutine.
    private static void Step(IEnumerator routine)
    {
        while (routine.MoveNext())
        {
            // Sleeping 1 ms between steps keeps the loop from spinning while the routine waits on
            // work in progress.
            Thread.Sleep(1);
        }
    }
}
