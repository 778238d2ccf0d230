using System;
using System.Windows.Forms;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;

namespace CalvaTro
{
    /// <summary>
    /// Single debug window shared by the whole program. The text box and the option checkbox are
    /// held in static fields so that any thread can write to the window without holding a reference
    /// to it.
    /// </summary>
    public class frmLogText : KryptonForm
    {
        #region delegate declarations
        public delegate void Delegate_LogTextEvent(System.Drawing.Color TextColor, string EventText);
        public delegate void Delegate_LogTextClear();
        #endregion

        #region member variables
        private System.ComponentModel.IContainer components;
        private KryptonRichTextBox richText;
        private static frmLogText _instance;
        protected static KryptonRichTextBox m_LogTextBox;
        protected static CheckBox m_chkShowLogTextWindow;
        #endregion

        #region methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogText));
            this.richText = new ComponentFactory.Krypton.Toolkit.KryptonRichTextBox();
            this.SuspendLayout();
            // 
            // richText
            // 
            this.richText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richText.Location = new System.Drawing.Point(0, 0);
            this.richText.Name = "richText";
            this.richText.Size = new System.Drawing.Size(330, 460);
            this.richText.StateCommon.Back.Color1 = System.Drawing.Color.Silver;
            this.richText.TabIndex = 0;
            this.richText.TabStop = false;
            this.richText.Text = "";
            // 
            // frmLogText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 460);
            this.Controls.Add(this.richText);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmLogText";
            this.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Black;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Debug Window";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmLogText_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Sets the LogTextBox, which should be defined *before* accessing it.
        /// </summary>
        public static KryptonRichTextBox LogTextBox
        {
            get { return m_LogTextBox; }
            set { m_LogTextBox = value; }
        }

        /// <summary>
        /// Reference to the checkbox that determines whether or not the Log window is opened.
        /// </summary>
        public static CheckBox CheckShowLogTextWindow
        {
            get { return m_chkShowLogTextWindow; }
            set { m_chkShowLogTextWindow = value; }
        }

        #endregion
        /// <summary>
        /// Private so that Instance is the only way to create the window. The static LogTextBox is
        /// pointed at this window's text box so that the static write and clear methods reach it.
        /// </summary>
        private frmLogText()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            LogTextBox = richText;
            LogTextBox.TabStop = false;
        }
        /// <summary>
        /// Reading Instance creates a new window whenever none exists.
        /// </summary>
        public static frmLogText Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new frmLogText();
                }
                return _instance;
            }
        }
        /// <summary>
        /// Keeps the option checkbox in step with the window, then drops the singleton so the next
        /// read of Instance builds a fresh window.
        /// </summary>
        private void frmLogText_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (CheckShowLogTextWindow != null)
            {
                CheckShowLogTextWindow.Checked = false;
            }
            this.Hide();
            // _instance still refers to this window here, because it is cleared only after
            // Dispose.
            frmLogText.Instance.Update();
            frmLogText.Instance.Dispose();
            _instance = null;
            return;
        }

        #region Methods to show or hide the form

        /// <summary>
        /// This function is called to check whether or not the LogTextWindow is visible
        /// </summary>
        public static bool IsLogTextWindowVisible()
        {
            // With no checkbox registered the window counts as not visible. Visibility follows the
            // checkbox, not the form itself.
            if (CheckShowLogTextWindow == null)
            {
                return false;
            }
            return CheckShowLogTextWindow.Checked;
        }

        /// <summary>
        /// This function is called to show the form programatically
        /// </summary>
        /// <param name="chkShowLogTextWindow">Reference to the checkbox that determines if the window is open or closed</param>
        public static void ShowForm(CheckBox chkShowLogTextWindow, int iWidth)
        {
            if (frmLogText.Instance == null) { return; }
            CheckShowLogTextWindow = chkShowLogTextWindow;
            // A width of zero or less keeps the current width.
            if (iWidth > 0)
            {
                frmLogText.Instance.Width = iWidth;
            }

            frmLogText.Instance.Show();
            frmLogText.Instance.Update();

            // Writes a line with only the time stamp, e.g. "03:07:45 PM - ".
            CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent(System.Drawing.Color.Blue, "");

        }

        /// <summary>
        /// This function is called to close the form programatically
        /// </summary>
        public static void CloseForm()
        {
            if (CheckShowLogTextWindow != null)
            {
                CheckShowLogTextWindow.Checked = false;
            }
            if (frmLogText.Instance == null) { return; }
            frmLogText.Instance.Hide();
            frmLogText.Instance.Close();
            frmLogText.Instance.Update();
            frmLogText.Instance.Dispose();
            _instance = null;
        }

        #endregion

        #region Methods to write to the form

        /// <summary>
        /// This function is called via delegate to update the Log Text window
        /// with the text text in 'EventText'.  It also writes out the
        /// current dataTime into the string that will be displayed
        /// </summary>
        public static void CrossThreadMethod_LogTextEvent(System.Drawing.Color TextColor, string EventText)
        {
            if (_instance == null) { return; }

            // Copied to a local so that the null check, the thread check and the writes all use
            // one reference.
            KryptonRichTextBox docShowLogText = m_LogTextBox;
            try
            {
                if (docShowLogText != null)
                {
                    //A cross-thread operation was detected -- so Invoke the method
                    if (docShowLogText.InvokeRequired)
                    {
                        // Queues this same call with the same arguments on the text box's UI
                        // thread and returns without waiting. On that thread InvokeRequired is
                        // false, so the write happens there.
                        docShowLogText.BeginInvoke(new frmLogText.Delegate_LogTextEvent(frmLogText.CrossThreadMethod_LogTextEvent), new Object[] { TextColor, EventText });
                        return;
                    }

                    System.DateTime currentTime = System.DateTime.Now;
                    // 12-hour clock with the AM/PM designator of the current culture, e.g.
                    // 15:07:45 becomes "03:07:45 PM - ".
                    string cText = currentTime.ToString("hh:mm:ss tt") + " - ";
                    // Moves the caret to the end so that SelectionColor applies to the text
                    // appended next.
                    docShowLogText.SelectionStart = docShowLogText.Text.Length;
                    docShowLogText.SelectionColor = TextColor;
                    // On the first entry the box scrolls before the line break is added. Later
                    // entries scroll after it.
                    if (docShowLogText.Lines.Length == 0)
                    {
                        docShowLogText.AppendText(cText + EventText);
                        docShowLogText.ScrollToCaret();
                        docShowLogText.AppendText(System.Environment.NewLine);
                    }
                    else
                    {
                        docShowLogText.AppendText(cText + EventText + System.Environment.NewLine);
                        docShowLogText.ScrollToCaret();
                    }
                }
            }
            catch (Exception)
            {
            }


        }
        /// <summary>
        /// This function is called via delegate to clear the Log Text form
        /// </summary>
        public static void CrossThreadMethod_LogTextClear()
        {
            // Same thread handoff as the write method. The empty argument array matches the
            // parameterless delegate.
            if (_instance == null) { return; }

            KryptonRichTextBox docShowLogText = m_LogTextBox;
            if (docShowLogText != null)
            {
                //A cross-thread operation was detected -- so Invoke the method
                if (docShowLogText.InvokeRequired)
                {
                    docShowLogText.BeginInvoke(new frmLogText.Delegate_LogTextClear(frmLogText.CrossThreadMethod_LogTextClear), new Object[] { });
                    return;
                }
                docShowLogText.Clear();
            }
        }

        //end methods
        #endregion

    }//end class 

}
