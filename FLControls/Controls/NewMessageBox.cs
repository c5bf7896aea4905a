using System.Windows.Forms;

namespace Fragenlernsoftware.Controls.Controls
{
    /// <summary>
    /// Meldungsfenster der Fragenlernsoftware.
    /// </summary>
    public static class NewMessageBox
    {
        //---------------------------------------------------------------------------
        /// <summary>
        /// Zeigt die Meldung und liefert die gewählte Schaltfläche.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
