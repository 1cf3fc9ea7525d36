/*
 * Fills a fixed About window from localized resources and the running assembly's version. It asks
 * the shared licence service once, on construction, whether the program is licensed.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using RenneVan.ActivationsAndSubscription.APIV3;

namespace TaskOrganizer.Windows
{
    /// <summary>
    /// The program's name, version and licence state.
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
            Title = Properties.Resources.WindowTitleAbout;
            NameText.Text = Properties.Resources.AppName;
            // The version comes from the executing assembly's metadata, so it matches the built
            // program and not a text resource.
            VersionText.Text = Properties.Resources.LabelVersion + " " + Assembly.GetExecutingAssembly().GetName().Version;
            LicenceText.Text = LicenseService.SharedInstance().IsLicensed ? Properties.Resources.TextRegisteredTo : Properties.Resources.TextUnregisteredVersion;
            CloseButton.Content = Properties.Resources.ButtonClose;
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
