using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LitJson;
using UnityEngine;

// The multiplayer and chat calls: each CALL is a method of MultiAPIUtil, its arguments given in order; the
// answer handed to its callback is printed. Calls are chained with "+".
public static class Multi
{
    public static int Run(string[] args)
    {
        GameServer.Server.Start();
        Scene.UIRoot();
        MultiAPIUtil util = Scene.Add<MultiAPIUtil>("MultiAPIUtil");
        int failed = 0;
        foreach (string[] call in Split(args))
        {
            // A call counts as failed when the method is not found or an alert opened.
            failed += Call(util, call[0], call.Skip(1).ToArray()) ? 0 : 1;
        }
        return failed;
    }

    private static IEnumerable<string[]> Split(string[] args)
    {
        List<string> call = new List<string>();
        // Appending a closing "+" flushes the last call. Count > 0 skips empty groups, so "a 1 +
        // b" yields ["a","1"] and ["b"], and "+ +" yields nothing.
        foreach (string arg in args.Append("+"))
        {
            if (arg != "+")
            {
                call.Add(arg);
            }
            else if (call.Count > 0)
            {
                // The array is copied before Clear, so the yielded call keeps its arguments.
                yield return call.ToArray();
                call.Clear();
            }
        }
    }

    /// <summary>Makes the call and steps frames until its answer comes, or its alert opens and is closed.</summary>
    public static bool Call(MultiAPIUtil util, string name, string[] args)
    {
        MethodInfo method = typeof(MultiAPIUtil).GetMethod(name);
        if (method == null)
        {
            Console.WriteLine("MultiAPIUtil has no call " + name);
            return false;
        }
        bool answered = false;
        // Text arguments are matched by parameter position, callbacks included. For a method
        // (Action<X> cb, string s), s takes args[1], and args[0] is not used. A parameter with no
        // text left takes its declared default value.
        object[] values = method.GetParameters().Select((p, i) =>
            (p.ParameterType.IsGenericType && p.ParameterType.GetGenericTypeDefinition() == typeof(Action<>))
                ? typeof(Multi).GetMethod("Printer", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(p.ParameterType.GetGenericArguments()[0])
                    .Invoke(null, new object[] { name, (Action)(() => answered = true) })
                : (i < args.Length) ? Parse(args[i], p.ParameterType) : p.DefaultValue).ToArray();
        Console.WriteLine("> " + name + " " + string.Join(" ", args));
        object result = method.Invoke(util, values);
        // A result that is not an IEnumerator counts as ended at once. An enumerator is run as a
        // coroutine on util, and Then marks it ended when it finishes.
        bool ended = !(result is IEnumerator);
        if (result is IEnumerator routine)
        {
            util.StartCoroutine(Then(routine, () => ended = true));
        }
        CMD_Alert alert = null;
        bool hasCallback = values.Any(v => v is Delegate);
        // The call waits for its callback only when it has one. The predicate also stores any
        // alert it finds, for the check below. The wait stops after at most 3000 frames.
        Runner.RunUntil(() => ((answered || !hasCallback) && ended) || (alert = GUIMain.GetUIRoot().GetComponentInChildren<CMD_Alert>()) != null, 3000);
        if (name == "getUserAllGroupList")
        {
            Console.WriteLine("isMaxJoin " + util.currentInfo.isMaxJoin);
        }
        if (alert != null)
        {
            Console.WriteLine("alert: " + alert.Title + " / " + alert.Info);
            GameObject close = alert.transform.Find("BTN_CLOSE").gameObject;
            // The alert is closed by touching its BTN_CLOSE. The next wait relies on Unity's
            // destroyed-object comparison and gives up after 60 frames.
            Scene.Touch(close.transform.position, close.transform.position);
            Runner.RunUntil(() => !alert, 60);
            Console.WriteLine("alert closed");
        }
        return alert == null;
    }

    private static IEnumerator Then(IEnumerator routine, Action then)
    {
        // Yielding the enumerator inside the coroutine runs it to its end before then() is called.
        yield return routine;
        then();
    }

    private static Action<T> Printer<T>(string name, Action answered)
    {
        return response =>
        {
            // Value-type answers print through ToString; any other answer prints as JSON.
            Console.WriteLine(name + ": " + ((response is ValueType) ? response.ToString() : JsonMapper.ToJson(response)));
            answered();
        };
    }

    private static object Parse(string text, Type type)
    {
        if (type == typeof(string))
        {
            return text;
        }
        if (type == typeof(bool))
        {
            return bool.Parse(text);
        }
        if (type.IsArray || type.IsGenericType)
        {
            Type item = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
            // A list argument is comma-separated: "1,2,3" for int[] gives {1, 2, 3}, and empty
            // text gives zero items. A generic type such as List<int> is built by passing that
            // array to its constructor.
            string[] parts = (text.Length == 0) ? new string[0] : text.Split(',');
            Array array = Array.CreateInstance(item, parts.Length);
            for (int i = 0; i < parts.Length; i++)
            {
                array.SetValue(Convert.ChangeType(parts[i], item), i);
            }
            return type.IsArray ? array : Activator.CreateInstance(type, array);
        }
        // Any other type, such as int from "5", goes through Convert.ChangeType.
        return Convert.ChangeType(text, type);
    }
}
