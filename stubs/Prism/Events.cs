/*
 * Stands in for Prism's event aggregator (Prism.Events), which the package registry does not serve.
 * Publish hands the payload to every live subscriber whose filter accepts it, on the thread its
 * ThreadOption names: the publisher's, the UI thread (the SynchronizationContext the aggregator
 * was made on; the publisher's where there is none) or a pool thread. Unless the subscriber asks
 * to be kept alive, only a weak reference to its target is held, and a collected subscriber is
 * dropped.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Prism.Events
{
    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }

    public sealed class SubscriptionToken
    {
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();
        private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out var existing))
                {
                    existing = new TEventType { UIContext = _uiContext };
                    _events.Add(typeof(TEventType), existing);
                }
                return (TEventType)existing;
            }
        }
    }

    public abstract class EventBase
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        internal SynchronizationContext UIContext { get; set; }

        protected SubscriptionToken InternalSubscribe(Delegate action, Delegate filter, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            var subscription = new Subscription(action, filter, threadOption, keepSubscriberReferenceAlive);
            lock (_subscriptions)
                _subscriptions.Add(subscription);
            return subscription.Token;
        }

        /// <param name="invoke">Calls a subscriber's action with the payload.</param>
        /// <param name="accepts">Asks a subscriber's filter about the payload.</param>
        protected void InternalPublish(Action<Delegate> invoke, Func<Delegate, bool> accepts)
        {
            List<Subscription> subscriptions;
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => !s.IsAlive);
                subscriptions = new List<Subscription>(_subscriptions);
            }
            foreach (var subscription in subscriptions)
            {
                var action = subscription.Action.Get();
                var filter = subscription.Filter?.Get();
                if (action == null || (subscription.Filter != null && (filter == null || !accepts(filter))))
                    continue;
                switch (subscription.ThreadOption)
                {
                    case ThreadOption.UIThread when UIContext != null:
                        UIContext.Post(_ => invoke(action), null);
                        break;
                    case ThreadOption.BackgroundThread:
                        Task.Run(() => invoke(action));
                        break;
                    default:
                        invoke(action);
                        break;
                }
            }
        }

        private sealed class Subscription
        {
            public Subscription(Delegate action, Delegate filter, ThreadOption threadOption, bool keepAlive)
            {
                Action = new DelegateReference(action, keepAlive);
                Filter = filter == null ? null : new DelegateReference(filter, keepAlive);
                ThreadOption = threadOption;
            }

            public DelegateReference Action { get; }
            public DelegateReference Filter { get; }
            public ThreadOption ThreadOption { get; }
            public SubscriptionToken Token { get; } = new SubscriptionToken();
            public bool IsAlive => Action.Get() != null && (Filter == null || Filter.Get() != null);
        }

        /// <summary>Holds a delegate, or only a weak reference to its target when it is not kept alive.</summary>
        private sealed class DelegateReference
        {
            private readonly Delegate _strong;
            private readonly WeakReference _target;
            private readonly MethodInfo _method;
            private readonly Type _delegateType;

            public DelegateReference(Delegate @delegate, bool keepAlive)
            {
                if (keepAlive || @delegate.Target == null)
                {
                    _strong = @delegate;
                    return;
                }
                _target = new WeakReference(@delegate.Target);
                _method = @delegate.Method;
                _delegateType = @delegate.GetType();
            }

            public Delegate Get()
            {
                if (_strong != null)
                    return _strong;
                var target = _target.Target;
                return target == null ? null : Delegate.CreateDelegate(_delegateType, target, _method);
            }
        }
    }

    public class PubSubEvent : EventBase
    {
        public SubscriptionToken Subscribe(Action action) => Subscribe(action, ThreadOption.PublisherThread, false);

        public SubscriptionToken Subscribe(Action action, ThreadOption threadOption) => Subscribe(action, threadOption, false);

        public SubscriptionToken Subscribe(Action action, bool keepSubscriberReferenceAlive) => Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive);

        public SubscriptionToken Subscribe(Action action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            return InternalSubscribe(action, null, threadOption, keepSubscriberReferenceAlive);
        }

        public void Publish() => InternalPublish(action => ((Action)action)(), null);
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        public SubscriptionToken Subscribe(Action<TPayload> action) => Subscribe(action, ThreadOption.PublisherThread, false);

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption) => Subscribe(action, threadOption, false);

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive) => Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive);

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter = null)
        {
            return InternalSubscribe(action, filter, threadOption, keepSubscriberReferenceAlive);
        }

        public void Publish(TPayload payload) => InternalPublish(action => ((Action<TPayload>)action)(payload), filter => ((Predicate<TPayload>)filter)(payload));
    }
}
