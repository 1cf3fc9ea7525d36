/*
 * A window lists activations and deactivates the selected ones on a background worker. A caller
 * fills Activations before the window loads, and Window_Loaded binds that list to ActivationsList.
 * The deactivate handler posts each selected item's license key and activation id to the API. On a
 * confirmed "DEACTIVATED" reply, it reports the id back to the UI thread, which removes that item
 * from Activations and rebinds the list. The window closes itself once Activations is empty.
 */
using Newtonsoft.Json;
using RenneVan;
using RenneVan.ActivationsAndSubscription.APIV3;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;

namespace TaskOrganizer.Windows
{
    /// <summary>
    /// Interaction logic for MainWindow2.xaml
    /// </summary>
    public partial class MainWindow2 : Window
    {
        public List<Activation> Activations = new List<Activation>();
        public MainWindow2()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            BusyIndicator.Visibility = Visibility.Hidden;
            this.ActivationsList.ItemsSource = null;
            // List<T> raises no change notifications, so the control only picks up edits when
            // ItemsSource is cleared and reassigned.
            this.ActivationsList.ItemsSource = Activations;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void DeactivateButton_Click(object sender, RoutedEventArgs e)
        {
            // The selection is copied because the progress handler removes items and rebinds the
            // list while the worker runs, which would change SelectedItems under an active
            // enumeration.
            var listitems = new List<Activation>();
            foreach (Activation i in this.ActivationsList.SelectedItems)
                listitems.Add(i);



            if (this.ActivationsList.SelectedItems.Count > 0)
            {
                BusyIndicator.Visibility = Visibility.Visible;
                var bw = new BackgroundWorker();

                bw.DoWork += new DoWorkEventHandler(delegate (Object o, DoWorkEventArgs ea)
                {
                    BackgroundWorker b = o as BackgroundWorker;

                    foreach (Activation i in ea.Argument as List<Activation>)
                    {

                        // The URL is rebuilt on every iteration from the __ds result followed by
                        // App.BaseUrl.
                        string url = RenneVan.StringDecryptor.__ds("MC+TyCvuuKqYHN1R2520/ZvaaoUiqOX1bayYkK/HtMJtlkV/V0Fm+G3kLqmWbYl9rSJc5VsG1Y4=") + App.BaseUrl;

                        string data = Newtonsoft.Json.JsonConvert.SerializeObject(new StringPair<string, string>(i.LicenseKey, i.ActivationId));

                        var result = ApiClient.Post(url, data);

                        // Any non-200 status, unparseable body or other reply leaves the item in
                        // the list, and no error is shown.
                        if ((int)HttpStatusCode.OK == result.StatusCode)
                        {
                            try
                            {
                                ApiReponse<object> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiReponse<object>>(result.Content);

                                if ("OK" == response.Status && "DEACTIVATED" == response.resultData.ToString())
                                {
                                    // ReportProgress raises ProgressChanged on the thread that
                                    // started the worker, so only the UI thread touches
                                    // Activations.
                                    b.ReportProgress(100, i.ActivationId);
                                }
                            }
                            catch { }
                        }
                    }
                });

                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (Object o, RunWorkerCompletedEventArgs e2)
                {
                    BusyIndicator.Visibility = Visibility.Hidden;
                    if (Activations.Count == 0)
                        this.Close();
                });

                bw.ProgressChanged += new ProgressChangedEventHandler(delegate (Object o, ProgressChangedEventArgs e3)
                {

                    string itemId = e3.UserState as string;
                    // If no item matches, item is null, and List.Remove(null) just returns false.
                    var item = Activations.FirstOrDefault(x => x.ActivationId == itemId);
                    Activations.Remove(item);


                    this.DataContext = null;
                    this.ActivationsList.ItemsSource = null;
                    this.ActivationsList.ItemsSource = Activations;

                });

                // This must be set before RunWorkerAsync, or ReportProgress throws
                // InvalidOperationException.
                bw.WorkerReportsProgress = true;
                bw.RunWorkerAsync(listitems);

            }
        }
    }
}
