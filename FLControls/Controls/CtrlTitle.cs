/*
 * Shows a dialog heading as one bold, wrapping text block that the constructor creates and sets as
 * the control's content; UnterTitel reads and writes that block's text directly.
 */
using System.Windows;
using System.Windows.Controls;

namespace Fragenlernsoftware.Controls.Controls
{
    /// <summary>
    /// Überschrift eines Dialogs.
    /// </summary>
    public class CtrlTitle : UserControl
    {
        private TextBlock m_text;

        //---------------------------------------------------------------------------
        /// <summary>
        /// Konstruktor
        /// </summary>
        public CtrlTitle()
        {
            m_text = new TextBlock();
            m_text.Margin = new Thickness(5);
            m_text.FontSize = 16;
            m_text.FontWeight = FontWeights.Bold;
            m_text.TextWrapping = TextWrapping.Wrap;
            // With the text block as its whole content, the control shows exactly the text that
            // UnterTitel holds, wrapped to the available width.
            Content = m_text;
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Text der Überschrift.
        /// </summary>
        public string UnterTitel
        {
            get { return m_text.Text; }
            set { m_text.Text = value; }
        }
    }
}
