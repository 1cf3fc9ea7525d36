/*
 * Backs a small menu dialog. Escape or the cancel button closes it, and the shop button passes the
 * order link from the resources to Process.Start. The options button opens the extras window as a
 * modal child and then refreshes the app's subscription button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static System.String;
using Microsoft.Win32;

using TaskOrganizer.DataClasses;
using TaskOrganizer.Properties;
using TaskOrganizer.ServiceClasses;
using System.Diagnostics;

namespace TaskOrganizer.Windows
{
    public partial class MenuWindow
    {
        public MenuWindow()
        {
            InitializeComponent();
        }

        // Short access to the applications data
        public App theApp => (App)Application.Current;

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (Key.Escape == e.Key)
                Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ButtonShopClick(object sender, RoutedEventArgs e)
        {
            Process.Start(Properties.Resources.OrderUrl);
        } // ButtonShopClick

        private void OptionsButton_Click(object sender, RoutedEventArgs e)
        {
            var extrasWindow = new ExtrasWindow{Owner = this};
            extrasWindow.ShowDialog();

            // ShowDialog blocks until the extras window closes, so this refresh sees any changes
            // made there.
            theApp.UpdateSubscriptionButton();
        }
    }
}
