namespace EvvaVel
{
    /// <summary>
    /// What the scanner application is doing, as told to the engine (IpcEagle.SetAppState sends
    /// the member's name).
    /// </summary>
    public enum EagleEngineAppState
    {
        Initializing,
        Idle,
        Scanning,
        Recording,
        Closing
    }
}
