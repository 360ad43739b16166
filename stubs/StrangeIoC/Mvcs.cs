// Replacement for the StrangeIoC framework's commands, views and mediators, written from the
// scripts' calls: not the framework itself.
using System.Collections.Generic;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace strange.extensions.command.impl
{
    public class EventCommand
    {
        private static readonly HashSet<EventCommand> retained = new HashSet<EventCommand>();

        [Inject] public IEvent evt { get; set; }
        [Inject] public IEventDispatcher dispatcher { get; set; }

        public virtual void Execute()
        {
        }

        /// <summary>Keeps the command past Execute, for later replies.</summary>
        public void Retain() => retained.Add(this);
        public void Release() => retained.Remove(this);

        protected virtual void RequestCallBack(IEvent evt)
        {
        }
    }
}

namespace strange.extensions.mediation.impl
{
    public class View : UnityEngine.MonoBehaviour
    {
        protected BaseWindow window;
        private bool registered;

        protected virtual void Awake() => Register();

        /// <summary>A view that woke before the context started registers here.</summary>
        protected virtual void Start() => Register();

        private void Register()
        {
            MVCSContext context = FindObjectOfType<ContextView>()?.context;
            if (registered || context == null || !context.started) return;
            registered = true;
            context.AddView(this);
        }
    }

    public class EventMediator
    {
        [Inject] public IEventDispatcher dispatcher { get; set; }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }
}
