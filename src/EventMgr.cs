/*
 * Routes game events by E_EventType. Handlers are added and removed per type, and ExecuteEvent
 * calls each handler of that type with the arguments unchanged.
 */
using System.Collections.Generic;

public delegate void EventCallBack(params object[] args);

public class EventMgr : Singleton<EventMgr>
{
    /// <summary>
    /// The handlers of each event type, in the order they were added.
    /// </summary>
    private Dictionary<E_EventType, List<EventCallBack>> eventDictionary;

    protected EventMgr()
    {
        eventDictionary = new Dictionary<E_EventType, List<EventCallBack>>();
    }

    /// <summary>添加事件</summary>
    public void AddEvent(E_EventType type, EventCallBack cb)
    {
        if (!eventDictionary.ContainsKey(type))
        {
            eventDictionary.Add(type, new List<EventCallBack>());
        }
        eventDictionary[type].Add(cb);
    }

    /// <summary>移除事件</summary>
    public void RemoveEvent(E_EventType type, EventCallBack cb)
    {
        if (eventDictionary.ContainsKey(type))
        {
            eventDictionary[type].Remove(cb);
        }
    }

    /// <summary>执行事件</summary>
    public void ExecuteEvent(E_EventType type, params object[] args)
    {
        if (!eventDictionary.ContainsKey(type))
        {
            return;
        }
        // A copy is walked, so handlers that add or remove handlers of the same type do not break
        // the loop.
        List<EventCallBack> callBacks = new List<EventCallBack>(eventDictionary[type]);
        for (int i = 0; i < callBacks.Count; i++)
        {
            callBacks[i](args);
        }
    }
}
