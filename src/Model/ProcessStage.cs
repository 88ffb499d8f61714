/*
 * Stages shared by a job core and its streams; Undefined is the default value.
 */
namespace TmCommander.Model {
    public enum ProcessStage {
        Undefined,
        StartReady,
        Executing,
        Suspended,
        Finished
    }
}
