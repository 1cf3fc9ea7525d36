/*
 * Modal name prompt: the caller fills NameTextBox and PromptLabel, then reads NameTextBox.Text
 * back when ShowDialog returns true.
 */
using System.Windows;
using System.Windows.Input;
using TaskOrganizer.DataClasses;

namespace TaskOrganizer.Windows
{
    /// <summary>
    /// Interaction logic for RenameWindow.xaml
    /// </summary>
    public partial class RenameWindow : Window
    {
        public RenameWindow()
        {
            InitializeComponent();
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
        private void NameTextBox_KeyUp(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// Return accepts and Escape cancels from anywhere in the window, and setting DialogResult
        /// closes the dialog.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (Key.Return == e.Key)
            {
                this.DialogResult = true;
            }
            else if (Key.Escape == e.Key)
            {
                this.DialogResult = false;
            }
        }
    }
}
