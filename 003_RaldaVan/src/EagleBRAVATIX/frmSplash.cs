using System;
using System.Drawing;
using System.Windows.Forms;
using CalvaTro;
using EvvaVel;

namespace EagleBRAVATIX
{
    /// <summary>
    /// The start-up splash of one app family: the device being opened and the engine's
    /// initialisation progress, while EagleDBx waits for the engine. One instance per family; it is
    /// hidden, not disposed, when closed, so a soft reset can pump it again.
    /// </summary>
    public class SplashForm<T> : Form where T : SplashForm<T>, new()
    {
        private static T s_Instance = null;

        private readonly Label m_lblDeviceName = new Label();
        private readonly Label m_lblServiceName = new Label();
        private readonly Label m_lblMACAddress = new Label();
        private readonly Label m_lblProgress = new Label();
        private readonly ProgressBar m_progressBar = new ProgressBar();

        protected SplashForm(string strTitle)
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 190);
            BackColor = Color.FromArgb(32, 48, 80);
            ForeColor = Color.White;
            Text = strTitle;

            Label lblTitle = new Label();
            lblTitle.Text = strTitle;
            lblTitle.Font = new Font(Font.FontFamily, 16F, FontStyle.Bold);
            lblTitle.SetBounds(16, 12, 390, 34);
            Controls.Add(lblTitle);

            Label[] albl = { m_lblDeviceName, m_lblServiceName, m_lblMACAddress, m_lblProgress };
            for (int i = 0; i < albl.Length; i++)
            {
                albl[i].SetBounds(16, 54 + 22 * i, 390, 20);
                Controls.Add(albl[i]);
            }
            m_progressBar.SetBounds(16, 150, 388, 18);
            Controls.Add(m_progressBar);
        }

        public static T Instance
        {
            get
            {
                if (s_Instance == null || s_Instance.IsDisposed) s_Instance = new T();
                return s_Instance;
            }
        }

        public string DeviceName
        {
            get { return m_lblDeviceName.Text; }
            set { m_lblDeviceName.Text = value; }
        }

        public string ServiceName
        {
            get { return m_lblServiceName.Text; }
            set { m_lblServiceName.Text = value; }
        }

        public string MACAddress
        {
            get { return m_lblMACAddress.Text; }
            set { m_lblMACAddress.Text = value; }
        }

        public static void ShowSplash()
        {
            Instance.SetProgress(0);
            Instance.Show();
            Instance.Refresh();
        }

        public static void HideSplash()
        {
            Instance.Hide();
        }

        public static void CloseSplash()
        {
            Instance.Hide();
            Instance.SetProgress(0);
        }

        private void SetProgress(int iPercent)
        {
            m_progressBar.Value = Math.Max(0, Math.Min(100, iPercent));
            m_lblProgress.Text = "Initializing: " + m_progressBar.Value + "%";
        }

        /// <summary>
        /// Runs on the splash's thread. The wait loops pass code 0 on every pass: the splash then
        /// hides if the engine reports an initialisation error, and otherwise shows its progress.
        /// Returns 1 when the code was handled.
        /// </summary>
        public static int EventHandler(EventHandlerCode eCode)
        {
            switch (eCode)
            {
                case EventHandlerCode.HideSplashOnInitializationError:
                    if (IfxEagleEngine.Get_WM_HIDE_SPLASH_ON_INITIALIZATION_ERROR() == 1)
                    {
                        HideSplash();
                        return 1;
                    }
                    goto case EventHandlerCode.UpdateSplash;

                case EventHandlerCode.UpdateSplash:
                    Instance.SetProgress(IfxEagleEngine.GetProgressPercent());
                    return 1;

                case EventHandlerCode.CloseSplash:
                    CloseSplash();
                    return 1;
            }
            return 0;
        }
    }

    // AirHORN, WifiCopper, AirHornDbx
    public class frmSplash2 : SplashForm<frmSplash2>
    {
        public frmSplash2() : base("AirHORN") {}
    }

    // WifiEagle
    public class frmSplash3 : SplashForm<frmSplash3>
    {
        public frmSplash3() : base("WifiEagle") {}
    }

    // WifiGauge
    public class frmSplash4 : SplashForm<frmSplash4>
    {
        public frmSplash4() : base("WifiGauge") {}
    }

    // VeraLink, AirHORN control driver
    public class frmSplashMinimal : SplashForm<frmSplashMinimal>
    {
        public frmSplashMinimal() : base("Starting...") {}
    }
}
