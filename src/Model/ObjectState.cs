namespace TmCommander.Model {
    /// <summary>
    /// The switch state of an item's object; Undefined while no reliable reading is known.
    /// </summary>
    public enum ObjectState {
        Undefined,
        On,
        Off
    }
}
