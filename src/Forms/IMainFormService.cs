namespace TmCommander.Forms {
    /// <summary>
    /// What the shell asks of the main form.
    /// </summary>
    public interface IMainFormService {
        void ChangeGraphicBegin();
        void ChangeGraphicEnd();
        void UpdateStatus(bool isConnected);
    }
}
