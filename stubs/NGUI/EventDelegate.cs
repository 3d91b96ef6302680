// Small working replacement of NGUI's event lists (not NGUI): an entry calls a callback, or a method found by name
// on its target with the parameters stored beside it; a list runs its entries in order.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    public class Parameter
    {
        public object value;

        public Parameter()
        {
        }

        public Parameter(object value)
        {
            this.value = value;
        }
    }

    private readonly object target;
    private readonly string methodName;
    private readonly Callback callback;
    public Parameter[] parameters;

    public EventDelegate(Callback call)
    {
        callback = call;
        target = call.Target;
        methodName = call.Method.Name;
        parameters = new Parameter[0];
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
        parameters = new Parameter[Method.GetParameters().Length];
        for (int i = 0; i < parameters.Length; i++)
        {
            parameters[i] = new Parameter();
        }
    }

    private MethodInfo Method
    {
        get { return target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic); }
    }

    public void Execute()
    {
        if (callback != null)
        {
            callback();
            return;
        }
        Method.Invoke(target, System.Array.ConvertAll(parameters, p => p.value));
    }

    /// <summary>Adds the entry unless one with the same target and method is in the list already.</summary>
    public static void Add(List<EventDelegate> list, EventDelegate ev)
    {
        if (!list.Exists(e => e.target == ev.target && e.methodName == ev.methodName))
        {
            list.Add(ev);
        }
    }

    public static void Add(List<EventDelegate> list, Callback callback)
    {
        Add(list, new EventDelegate(callback));
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate e in list.ToArray())
        {
            e.Execute();
        }
    }
}
