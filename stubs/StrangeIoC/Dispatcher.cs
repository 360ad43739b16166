// Replacement for the StrangeIoC framework's event dispatcher, written from the scripts' calls:
// not the framework itself.
using System;
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public delegate void EventCallback(IEvent evt);
    public delegate void EmptyCallback();

    public interface IEvent
    {
        object type { get; set; }
        object data { get; set; }
    }

    public interface IEventDispatcher
    {
        void AddListener(object evt, EventCallback callback);
        void AddListener(object evt, EmptyCallback callback);
        void RemoveListener(object evt, EventCallback callback);
        void RemoveListener(object evt, EmptyCallback callback);
        void Dispatch(object eventType);
        void Dispatch(object eventType, object data);
    }
}

namespace strange.extensions.dispatcher.eventdispatcher.impl
{
    public class TmEvent : IEvent
    {
        public object type { get; set; }
        public object data { get; set; }
    }

    public class EventDispatcher : IEventDispatcher
    {
        private readonly Dictionary<object, List<Delegate>> listeners = new Dictionary<object, List<Delegate>>();

        public void AddListener(object evt, EventCallback callback) => Listeners(evt).Add(callback);
        public void AddListener(object evt, EmptyCallback callback) => Listeners(evt).Add(callback);
        public void RemoveListener(object evt, EventCallback callback) => Listeners(evt).Remove(callback);
        public void RemoveListener(object evt, EmptyCallback callback) => Listeners(evt).Remove(callback);
        public void Dispatch(object eventType) => Dispatch(eventType, null);

        /// <summary>Data that is itself an event is handed on as the event.</summary>
        public void Dispatch(object eventType, object data)
        {
            IEvent evt = data as IEvent ?? new TmEvent { type = eventType, data = data };
            List<Delegate> current = Listeners(eventType);
            foreach (Delegate callback in current.ToArray())
            {
                if (!current.Contains(callback)) continue;
                if (callback is EventCallback eventCallback) eventCallback(evt);
                else ((EmptyCallback)callback)();
            }
        }

        private List<Delegate> Listeners(object evt)
        {
            if (!listeners.TryGetValue(evt, out List<Delegate> list)) listeners[evt] = list = new List<Delegate>();
            return list;
        }
    }
}
