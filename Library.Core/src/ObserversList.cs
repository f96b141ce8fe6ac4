using System.Collections.Generic;


namespace Library.Core
{
	public class ObserversList
	{
		// Built when the class is first used, so two threads cannot each build one.
		private static ObserversList singletonObject = new ObserversList();
		private List<Subscription> m_allSubscriptionsList;

		private ObserversList()
		{
			m_allSubscriptionsList = new List<Subscription>();
		}

		private object thisLock = new object();

		public void Subscribe(Subscription subscription)
		{
			lock (thisLock)
			{
				m_allSubscriptionsList.Add(subscription);
			}
		}

		public void Unsubscribe(Subscription subscription)
		{
			lock (thisLock)
			{
				m_allSubscriptionsList.Remove(subscription);
			}
		}

		/// <summary>
		/// The lock is held while callbacks run, so a callback that calls Subscribe or Unsubscribe
		/// from another thread blocks until all deliveries finish. Each delivery runs over a copy of
		/// the list, so a callback may subscribe or unsubscribe on its own thread.
		/// </summary>
		public void Publish(List<IResponseData> data)
		{
			// The console callback should be very fast!!! otherwise other subscribers(except GUI app) won't notified
			lock (thisLock)
			{
				foreach (IResponseData responseData in data)
				{
					int subscriptionId = responseData.GetId();
					// A subscriber added twice for the same id receives the response twice.
					foreach (Subscription subscription in m_allSubscriptionsList.ToArray())
					{
						if (subscription.GetResponseId() == subscriptionId)
						{
							subscription.GetSubscriber().Callback(subscriptionId, responseData);
						}
					}
				}
			}
		}

		public static ObserversList Instance
		{
			get
			{
				if (singletonObject == null)
				{
					singletonObject = new ObserversList();
				}
				return singletonObject;
			}
		}
	}
}
