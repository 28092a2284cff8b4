// Stand-in for CatLib's events: CustomEvent (namespace CatLib) and the global EventManager,
// which sends an event's method, by name, to every live listener of the event's type.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CatLib;
using UnityEngine;

namespace CatLib
{
    public class CustomEvent
    {
        public string type;
        public Hashtable arguments = new Hashtable();

        public CustomEvent(string type) { this.type = type; }
    }
}

public class EventManager
{
    public static EventManager instance = new EventManager();

    readonly List<(string type, GameObject listener, string method)> listeners = new List<(string, GameObject, string)>();

    public void addEventListener(string type, GameObject listener, string method)
    {
        if (!listeners.Any(l => l.type == type && ReferenceEquals(l.listener, listener) && l.method == method))
            listeners.Add((type, listener, method));
    }

    public void removeAllEventListeners(GameObject listener) => listeners.RemoveAll(l => ReferenceEquals(l.listener, listener));

    public void dispatchEvent(CustomEvent evt)
    {
        foreach (var l in listeners.ToArray())
            if (l.type == evt.type && l.listener) l.listener.SendMessage(l.method, evt);
    }
}
