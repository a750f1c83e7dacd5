using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// Named game events. Listeners subscribe to an event name and run, in the order they
/// subscribed, each time that name is triggered. Stopping a listener that is not there is harmless.
/// </summary>
public static class EventManager
{
    private static readonly Dictionary<string, UnityAction> eventDictionary = new Dictionary<string, UnityAction>();

    public static void StartListening(string eventName, UnityAction listener)
    {
        UnityAction current;
        eventDictionary.TryGetValue(eventName, out current);
        eventDictionary[eventName] = current + listener;
    }

    public static void StopListening(string eventName, UnityAction listener)
    {
        UnityAction current;
        if (eventDictionary.TryGetValue(eventName, out current))
        {
            eventDictionary[eventName] = current - listener;
        }
    }

    public static void TriggerEvent(string eventName)
    {
        UnityAction current;
        if (eventDictionary.TryGetValue(eventName, out current) && current != null)
        {
            current();
        }
    }
}
