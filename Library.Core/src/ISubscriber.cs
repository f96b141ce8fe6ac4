using System;
using System.Collections.Generic;

namespace Library.Core
{
    /// <summary>
    /// Subscribers should extend this class, and subscribe and implement the
    /// callback.
    /// </summary>
    public abstract class ISubscriber
    {
        /// <summary>
        /// All the subscriptions are stored here and towards destruction these
        /// have to be cleared.
        /// </summary>
        private List<Subscription> m_subscriptions;

        public ISubscriber()
        {
            // Keeps every Subscription this object made so that it can be removed from
            // ObserversList later.
            m_subscriptions = new List<Subscription>();
        }

        /// <summary>
        /// Subscribe for a kind of event. Subscriber derived classes can call
        /// these methods to subscribe for the notifications.
        /// Caution: Improper use of subscriptions leads to unexpected memory
        /// loss.
        /// </summary>
        protected void SubscribeFor(int responseId)
        {
            // The same responseId can be subscribed more than once, and each call adds another
            // entry.
            Subscription subscription = new Subscription(responseId, this);
            m_subscriptions.Add(subscription);
            ObserversList.Instance.Subscribe(subscription);
        }

        /// <summary>
        /// Unsubscribe for a kind of event. Subscriber derived classes can call
        /// these methods to unsubscribe for the notifications.
        /// Caution: Improper use of subscriptions leads to unexpected memory
        /// loss.
        /// </summary>
        protected void UnsubscribeFor(int responseId)
        {
            foreach (Subscription subscription in m_subscriptions)
            {
                if (subscription.GetResponseId() == responseId)
                {
                    // Only the first matching subscription is removed. The break is needed because
                    // removing from a list while a foreach runs over it throws on the next step.
                    ObserversList.Instance.Unsubscribe(subscription);
                    m_subscriptions.Remove(subscription);
                    break;
                }
            }
        }

        /// <summary>
        /// Does nothing by default, so subscribers override it to act on their notifications.
        /// </summary>
        public virtual void Callback(int respId, IResponseData responseData)
        {

        }
    }
}
