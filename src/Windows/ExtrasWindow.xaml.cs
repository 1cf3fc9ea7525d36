/*
 * Shows the licence state and lets the user enter a key, open the order page or see this licence's
 * activations. Every licence call goes through LicenseService.SharedInstance(), so this window
 * reads the same licence state as the rest of the program. Labels and the status line are set once
 * in the constructor, so the status does not change while the window is open.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using RenneVan.ActivationsAndSubscription.APIV3;

namespace TaskOrganizer.Windows
{
    /// <summary>
    /// Licence and subscription: a key entered goes to the licence service; Order opens the shop;
    /// Activations lists this licence's activations. The caller updates its Subscribe button
    /// after this closes.
    /// </summary>
    public partial class ExtrasWindow : Window
    {
        public ExtrasWindow()
        {
            InitializeComponent();
            Title = Properties.Resources.WindowTitleActivation;
            StatusText.Text = LicenseService.SharedInstance().IsLicensed ? Properties.Resources.TextRegisteredTo : Properties.Resources.TextUnregisteredVersion;
            KeyLabel.Text = Properties.Resources.LabelKey;
            EnterCodeButton.Content = Properties.Resources.ButtonEneterCode;
            OrderButton.Content = Properties.Resources.ButtonOrder;
            ActivationsButton.Content = Properties.Resources.WindowTitleActivations;
            CloseButton.Content = Properties.Resources.ButtonClose;
        }

        private void EnterCodeButton_Click(object sender, RoutedEventArgs e)
        {
            // The key is trimmed before activation so surrounding whitespace does not fail it. On
            // success the window closes at once; on failure it stays open with a warning so the
            // key can be corrected.
            if (LicenseService.SharedInstance().Activate(KeyTextBox.Text.Trim()))
            {
                Close();
                return;
            }
            MessageBox.Show(Properties.Resources.InvalidRegistrationCodeEntered, Properties.Resources.AppName, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void OrderButton_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(Properties.Resources.OrderUrl);
        }

        private void ActivationsButton_Click(object sender, RoutedEventArgs e)
        {
            // The activations are fetched before the dialog opens, and the dialog is shown modally
            // over this window.
            MainWindow2 activations = new MainWindow2
            {
                Owner = this,
                Title = Properties.Resources.WindowTitleActivations,
                Activations = LicenseService.SharedInstance().GetActivations()
            };
            activations.ShowDialog();
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
