using System;
using CalvaTro;

namespace EagleBRAVATIX
{
    /// <summary>
    /// The master timer: a UI-thread timer that calls every registered handler each 100 ms. The
    /// polling thread and the initialisation worker leave their markers here for the UI thread,
    /// since the GUI is updated on the main thread only.
    /// </summary>
    public sealed class MyTimer
    {
        private static MyTimer _Instance = null;
        private static TimerDelegate_OnTimedEventHandler s_OnTimedEvent = null;

        private readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// The timer belongs to the thread that first reads Instance, which must be the UI thread.
        /// </summary>
        MyTimer()
        {
            m_timer.Interval = 100;
            m_timer.Tick += new EventHandler(OnTick);
            m_timer.Start();
        }

        public static MyTimer Instance
        {
            get
            {
                if (_Instance == null) _Instance = new MyTimer();
                return _Instance;
            }
        }

        public static void AddHandler(TimerDelegate_OnTimedEventHandler handler)
        {
            s_OnTimedEvent += handler;
        }

        private void OnTick(object sender, EventArgs e)
        {
            TimerDelegate_OnTimedEventHandler handlers = s_OnTimedEvent;
            if (handlers != null) handlers(sender, e);
        }

        // 1 when the engine has new scanning progress for the progress bar; the UI resets it to 0.
        private static volatile int m_iIsNewIMMIProgressBarAvailable = 0;
        public static int IsNewIMMIProgressBarAvailable
        {
            get { return m_iIsNewIMMIProgressBarAvailable; }
            set { m_iIsNewIMMIProgressBarAvailable = value; }
        }

        private static volatile bool m_bIsIMMIInitializationCompleted = false;
        public static bool IsIMMIInitializationCompleted
        {
            get { return m_bIsIMMIInitializationCompleted; }
            set { m_bIsIMMIInitializationCompleted = value; }
        }

        private static volatile bool m_bIsGaugeInitializationCompleted = false;
        public static bool IsGaugeInitializationCompleted
        {
            get { return m_bIsGaugeInitializationCompleted; }
            set { m_bIsGaugeInitializationCompleted = value; }
        }
    }
}
