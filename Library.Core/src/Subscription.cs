/*
 * Pairs a response id with the subscriber that ObserversList.Publish calls back when a response
 * with that id arrives.
 */
namespace Library.Core
{
	public class Subscription
	{
		private int m_responseId;
		private ISubscriber m_subscriber;

		public Subscription(int id, ISubscriber subscriber)
		{
			m_responseId = id;
			m_subscriber = subscriber;
		}

		public int GetResponseId()
		{
			return m_responseId;
		}

		public ISubscriber GetSubscriber()
		{
			return m_subscriber;
		}
	}
}
