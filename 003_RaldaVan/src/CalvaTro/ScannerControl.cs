namespace CalvaTro
{
    /// <summary>
    /// Outcome of the start-up security check, passed as int to the client's
    /// Callback_InitializationStatus (deltype01).
    /// </summary>
    public enum SecurityStatus
    {
        ExitApplication,
        ContinueTheApplication
    }

    public class ScannerControl
    {
        /// <summary>
        /// Set by the security check when the user accepts demo mode (no licensed adapter); the
        /// apps then run on simulated data.
        /// </summary>
        public static bool UserWishesToUseDemoMode { get; set; }
    }
}
