using System.Windows;
using System.Windows.Controls;

namespace Fragenlernsoftware.Statistic.Controls
{
    public partial class KommentarCtrl : UserControl
    {
        //---------------------------------------------------------------------------
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public KommentarCtrl()
        {
            InitializeComponent();
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        public string Comment
        {
            get { return textComment.Text;  }
            set { textComment.Text = value; }
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets, ob die TextBox nur lesbar oder auch editierbar ist.
        /// </summary>
        public bool IsReadOnly
        {
            get { return textComment.IsReadOnly;  }
            // Setting IsReadOnly in code leaves the checkbox state unchanged, so the two can
            // differ until the next click.
            set { textComment.IsReadOnly = value;  }
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets visibility of the CheckBox (Is read only?  Yes/No)
        /// </summary>
        public Visibility WriteProtectionVisibility
        {
            get {  return chkWriteProtect.Visibility; }
            set {  chkWriteProtect.Visibility = value; }
        }

        //---------------------------------------------------------------------------
        private void chkWriteProtect_Click(object sender, RoutedEventArgs e)
        {
           // Click is raised only by user interaction, not when IsChecked is set in code. A null
           // (indeterminate) state counts as editable.
           if (chkWriteProtect.IsChecked == true)
              textComment.IsReadOnly = true;
           else
              textComment.IsReadOnly = false;
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Control wurde geladen.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
