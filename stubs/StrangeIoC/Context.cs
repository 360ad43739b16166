// Replacement for the StrangeIoC framework's context and binders, written from the scripts' calls:
// not the framework itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.mediation.impl;

[AttributeUsage(AttributeTargets.Property)]
public class InjectAttribute : Attribute
{
}

namespace strange.extensions.context.api
{
    public enum ContextEvent
    {
        START
    }
}

namespace strange.extensions.context.impl
{
    public class ContextView : UnityEngine.MonoBehaviour
    {
        public MVCSContext context { get; internal set; }
    }

    public class MVCSContext
    {
        public IEventDispatcher dispatcher { get; } = new EventDispatcher();
        public InjectionBinder injectionBinder { get; } = new InjectionBinder();
        public MediationBinder mediationBinder { get; } = new MediationBinder();
        public CommandBinder commandBinder { get; }
        public bool started { get; private set; }

        public MVCSContext(UnityEngine.MonoBehaviour view, bool autoMapping)
        {
            ((ContextView)view).context = this;
            commandBinder = new CommandBinder(this);
        }

        protected virtual void mapBindings()
        {
        }

        public void Start()
        {
            mapBindings();
            started = true;
            dispatcher.Dispatch(ContextEvent.START);
        }

        /// <summary>Injects the view and makes its mediator, injected with the view and this dispatcher.</summary>
        internal void AddView(View view)
        {
            injectionBinder.Inject(view);
            if (!mediationBinder.mediators.TryGetValue(view.GetType(), out Type mediatorType)) return;
            EventMediator mediator = (EventMediator)injectionBinder.Inject(Activator.CreateInstance(mediatorType), view, dispatcher);
            mediator.OnRegister();
        }
    }

    public class InjectionBinder
    {
        private readonly Dictionary<Type, Binding> bindings = new Dictionary<Type, Binding>();

        public Binding Bind<T>() => bindings[typeof(T)] = new Binding(this);

        /// <summary>Sets each [Inject] property: from the given values, else its binding, else a new dispatcher.</summary>
        public object Inject(object target, params object[] given)
        {
            foreach (PropertyInfo property in target.GetType().GetProperties().Where(p => p.IsDefined(typeof(InjectAttribute))))
            {
                object value = given.FirstOrDefault(property.PropertyType.IsInstanceOfType);
                if (value == null && bindings.TryGetValue(property.PropertyType, out Binding binding)) value = binding.GetInstance();
                if (value == null && property.PropertyType == typeof(IEventDispatcher)) value = new EventDispatcher();
                property.SetValue(target, value);
            }
            return target;
        }

        public class Binding
        {
            private readonly InjectionBinder binder;
            private Type type;
            private bool singleton;
            private object instance;

            internal Binding(InjectionBinder binder) { this.binder = binder; }

            public Binding To<U>() { type = typeof(U); return this; }
            public Binding ToSingleton() { singleton = true; return this; }

            internal object GetInstance()
            {
                if (singleton && instance != null) return instance;
                object made = binder.Inject(Activator.CreateInstance(type));
                if (singleton) instance = made;
                return made;
            }
        }
    }

    public class MediationBinder
    {
        internal readonly Dictionary<Type, Type> mediators = new Dictionary<Type, Type>();

        public Binding Bind<V>() => new Binding(this, typeof(V));

        public class Binding
        {
            private readonly MediationBinder binder;
            private readonly Type view;
            internal Binding(MediationBinder binder, Type view) { this.binder = binder; this.view = view; }
            public void To<M>() where M : EventMediator => binder.mediators[view] = typeof(M);
        }
    }

    public class CommandBinder
    {
        private readonly MVCSContext context;
        internal CommandBinder(MVCSContext context) { this.context = context; }

        public Binding Bind(object key) => new Binding(context, key);

        public class Binding
        {
            private readonly MVCSContext context;
            private readonly object key;
            internal Binding(MVCSContext context, object key) { this.context = context; this.key = key; }

            /// <summary>Each dispatch of the key makes a new command, injects it and runs it.</summary>
            public void To<C>() where C : EventCommand, new() =>
                context.dispatcher.AddListener(key, (IEvent evt) => ((C)context.injectionBinder.Inject(new C(), evt, context.dispatcher)).Execute());
        }
    }
}
