namespace TmCommander.Threads {
    /// <summary>
    /// Start runs the monitoring loop on the calling thread until Stop is called.
    /// </summary>
    public interface IMonitorThreadCore {
        void Start();
        void Stop();
    }
}
