namespace EvvaVel
{
    /// <summary>
    /// What the scanner application is doing, as told to the engine (IpcEagle.SetAppState sends
    /// the member's name). No caller names a state yet, so none is listed.
    /// </summary>
    public enum EagleEngineAppState
    {
    }
}
