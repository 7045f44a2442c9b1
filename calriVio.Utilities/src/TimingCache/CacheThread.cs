using System.Threading;

namespace calriVio.Utilities.TimingCache
{
    /// <summary>
    /// One cache per data type that forgets its data a given time after it was stored.
    /// </summary>
    public class CacheThread<T>
    {
        private static readonly CacheThread<T> _instance = new CacheThread<T>();
        private readonly object _lock = new object();
        private Timer _timer;

        public static CacheThread<T> instance()
        {
            return _instance;
        }

        /// <summary>
        /// The cached data, or the default of T when nothing is stored or it has expired.
        /// </summary>
        public T DictionaryData { get; private set; }

        /// <summary>
        /// Stores data for lifeTime milliseconds. With isCover false, data already cached is kept
        /// and only its time is renewed.
        /// </summary>
        public void CreateCacheThread(T data, bool isCover, double lifeTime)
        {
            lock (_lock)
            {
                if (isCover || DictionaryData == null)
                {
                    DictionaryData = data;
                }
                _timer?.Dispose();
                _timer = new Timer(state => Clear(), null, (long)lifeTime, Timeout.Infinite);
            }
        }

        private void Clear()
        {
            lock (_lock)
            {
                DictionaryData = default(T);
                _timer?.Dispose();
                _timer = null;
            }
        }
    }
}
