/*
 * Provides a lock-guarded boolean flag. WaitOne reads the flag and clears it in one step, so only
 * one caller observes each Set.
 */
namespace QuaneRen.Globals.Threads
{
    /// <summary>
    /// Summary description for AutoResetEvent.
    /// </summary>
    public class AutoResetEvent
    {
        bool flag;
        /// <summary>
        /// This private lock guards flag across Set, Reset and WaitOne.
        /// </summary>
        object syncObject = new object();

        public AutoResetEvent(bool initVal)
        {
            this.flag = initVal;
        }

        public void Set()
        {
            lock(this.syncObject)
            {
                this.flag = true;
            }
        }

        public void Reset()
        {
            lock(this.syncObject)
            {
                this.flag = false;
            }
        }

        /// <summary>
        /// Returns at once without blocking. It returns true when the flag was set and clears it,
        /// so a second call returns false until Set runs again.
        /// </summary>
        public bool WaitOne(int millisecondsTimeout, bool exitContext)
        {
            bool ret = false;

            lock(this.syncObject)
            {
                ret = this.flag;

                if(this.flag == true)
                {
                    this.flag = false;
                }
            }
            return ret;
        }
    }
}
