namespace TmCommander.Threads {
    /// <summary>
    /// Start runs one stream's commands on the calling thread; Stop asks it to end early.
    /// </summary>
    public interface IStreamThreadCore {
        void Start();
        void Stop();
    }
}
