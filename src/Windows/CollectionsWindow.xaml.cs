/*
 * Lists and edits the collections of the current project in a list bound to the shared App data:
 * creating, deleting and renaming each go to the database first, then the in-memory Collections
 * list and the list box are brought back in step. New collections are capped at four when no
 * license is held, and the last collection can't be deleted. Renaming opens RenameWindow as a
 * modal dialog and saves only when it returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using RenneVan.ActivationsAndSubscription.APIV3;
using TaskOrganizer.DataClasses;
using TaskOrganizer.Properties;
using Binding = System.Windows.Data.Binding;

namespace TaskOrganizer.Windows
{
    /// <summary>
    /// Interaction logic for CollectionsWindow.xaml
    /// </summary>
    public partial class CollectionsWindow
    {
        #region - Resource mapper ------------------------------------------
        /// <summary>
        /// Returns its argument unchanged, so text passed through it is not translated.
        /// </summary>
        private static string _L(string _l)
        {
            return _l;
        }
        #endregion

        /// <summary>
        /// Casts Application.Current to App to reach the shared Data and Database.
        /// </summary>
        public App theApp { get { return (App)Application.Current; } }

        public CollectionsWindow()
        {
            InitializeComponent();
        }

        #region - Events -

        private void theWindow_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            if (!LicenseService.SharedInstance().IsLicensed)
            {
                // Without a license, at most four collections are allowed: with four already
                // present, MenuWindow is shown modally and the add goes ahead only if the license
                // check passes once it closes.
                if (4 <= theApp.Data.Collections.Count)
                {
                    new MenuWindow() { Owner = this }.ShowDialog();
                    if (!LicenseService.SharedInstance().IsLicensed) return;
                }
            }
            
            // On a successful insert the whole list is reloaded from the database for the current
            // project, so the shared list matches what the database returns.
            if (this.theApp.Data.Database.AddCollection(Properties.Resources.TextNewCollection, this.theApp.Data.CurrentProjectId))
            {
                this.theApp.Data.Collections.Clear();
                foreach (var collection in this.theApp.Data.Database.GetCollections(this.theApp.Data.CurrentProjectId))
                {
                    this.theApp.Data.Collections.Add(collection);
                }
            }
            // Clearing ItemsSource and assigning it again makes the list box rebind to the list.
            this.CollectionList.ItemsSource = null;
            this.CollectionList.ItemsSource = this.theApp.Data.Collections;
            // Selects the last item, which is whatever the reload put at the end.
            if (0 < this.theApp.Data.Collections.Count) this.CollectionList.SelectedIndex = this.theApp.Data.Collections.Count - 1;
        }
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            var col = this.CollectionList.SelectedItem as Collection;
            if (col == null) return;
            // Keeps at least one collection: with only one left, deleting does nothing.
            if (1 == this.theApp.Data.Collections.Count)
                return; // can't delete the last one

            // Keeps the old position so that a neighbour of the deleted item is selected
            // afterwards.
            int si = this.CollectionList.SelectedIndex;
            this.theApp.Data.Database.DeleteCollection(col.collectionId);
            this.theApp.Data.Collections.Remove(col);
            this.CollectionList.ItemsSource = null;
            this.CollectionList.ItemsSource = this.theApp.Data.Collections;
            // Deleting the last row moves the selection up one: with 3 items and index 2 deleted,
            // 2 remain and si becomes 1.
            if (si >= this.theApp.Data.Collections.Count)
            {
                if (0 < this.theApp.Data.Collections.Count) si = this.theApp.Data.Collections.Count - 1;
                else si = this.theApp.Data.Collections.Count;
            }
            this.CollectionList.SelectedIndex = si;
            this.CollectionList.Focus();
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void lstCollections_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                // Delete only removes a collection when no TextBox has focus, so the key still
                // edits text.
                var tb = FocusManager.GetFocusedElement(this) as TextBox;
                if (null == tb)
                {
                    // Passes null event args, which btnDelete_Click never reads.
                    btnDelete_Click(sender, null);
                }
            }
        }
        private void lstCollections_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }
        private void lstCollections_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (2 <= e.ClickCount)
            {
                var col = this.CollectionList.SelectedItem as Collection;
                if (null != col)
                {
                    var dialog = new RenameWindow();
                    dialog.Owner = this;
                    dialog.NameTextBox.Text = col.title;
                    dialog.PromptLabel.Content = "Collection Name:";
                    // The dialog returns true only through its OK button or the Return key.
                    if (dialog.ShowDialog().Value)
                    {
                        col.title = dialog.NameTextBox.Text;
                        this.theApp.Data.Database.UpdateCollection(col.collectionId, col.title, "name");
                        // Refresh redraws the items so the changed title is shown.
                        this.CollectionList.Items.Refresh();
                    }
                }
            }
        }
        #endregion
    }
}
