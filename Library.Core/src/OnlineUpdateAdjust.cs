/*
 * Holds one integer count of seconds, zero until SetSecsToAdjust replaces it; GetSecsToAdjust
 * returns the last value stored.
 */
namespace Library.Core
{
    internal class OnlineUpdateAdjust
    {
        public OnlineUpdateAdjust()
        {
            this.secsToAdjust = 0;
        }

        public void SetSecsToAdjust(int secs)
        {
            this.secsToAdjust = secs;
        }

        public int GetSecsToAdjust()
        {
            return this.secsToAdjust;
        }

        private int secsToAdjust;
    }
}
