/*
 * Outcome of a job item; Undefined, as the first member, is the value a new field holds by
 * default.
 */
namespace TmCommander.Model {
    public enum JobResult {
        Undefined,
        Success,
        Failed
    }
}
