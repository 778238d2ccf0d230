// Stand-in for the Krypton Toolkit (ComponentFactory.Krypton.Toolkit), which is not to be had
// here: the few controls the project uses, built on the plain Windows Forms ones.
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum PaletteMode { Office2007Black }

    public class KryptonForm : Form
    {
        public PaletteMode PaletteMode { get; set; }
    }

    /// <summary>
    /// A label whose text colour is StateNormal.ShortText.Color1 and whose text is Values.Text.
    /// </summary>
    public class KryptonLabel : Label
    {
        public class LabelValues { internal Label m_Owner; public string Text { get { return m_Owner.Text; } set { m_Owner.Text = value; } } }
        public class ShortTextState { internal Control m_Owner; public Color Color1 { get { return m_Owner.ForeColor; } set { m_Owner.ForeColor = value; } } }
        public class LabelState { public ShortTextState ShortText { get; internal set; } }

        public KryptonLabel()
        {
            AutoSize = true;
            BackColor = Color.Transparent;
            Values = new LabelValues { m_Owner = this };
            StateNormal = new LabelState { ShortText = new ShortTextState { m_Owner = this } };
        }

        public LabelValues Values { get; private set; }
        public LabelState StateNormal { get; private set; }
    }

    /// <summary>
    /// A rich text box whose background colour is StateCommon.Back.Color1.
    /// </summary>
    public class KryptonRichTextBox : RichTextBox
    {
        public class BackState { internal Control m_Owner; public Color Color1 { get { return m_Owner.BackColor; } set { m_Owner.BackColor = value; } } }
        public class CommonState { public BackState Back { get; internal set; } }

        public KryptonRichTextBox()
        {
            StateCommon = new CommonState { Back = new BackState { m_Owner = this } };
        }

        public CommonState StateCommon { get; private set; }
    }

    public class KryptonDataGridView : DataGridView
    {
    }

    public static class KryptonMessageBox
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
