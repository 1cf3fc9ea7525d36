/*
 * Edits the project's areas in a list whose items are DataStore's own Area objects, so every edit
 * changes the shared data directly. Adding and deleting go through DataStore, which writes to the
 * database and updates its lists. Colour, score and name edits set the Area field and then write
 * that single column through Database.UpdateArea. After each change the list is refreshed or
 * rebound so it shows the new state.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using TaskOrganizer.DataClasses;

namespace TaskOrganizer.Windows
{
    /// <summary>
    /// The Areas window: adds, renames, deletes, colours and scores the project's areas. Every
    /// change is written to the database at once; the caller sets AreaList's ItemsSource to
    /// Data.Areas and reloads the project afterwards.
    /// </summary>
    public partial class GoalPickerWindow : Window
    {
        public App theApp => (App)Application.Current;

        private Area SelectedArea => AreaList.SelectedItem as Area;

        public GoalPickerWindow()
        {
            InitializeComponent();
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            Area area = theApp.Data.AddArea(Properties.Resources.TextNewArea);
            // The list is the same instance, so it is cleared first to be read again.
            AreaList.ItemsSource = null;
            // Rebinding shows the new area, which is then selected so the slider and the colour
            // button act on it.
            AreaList.ItemsSource = theApp.Data.Areas;
            AreaList.SelectedItem = area;
        }

        private void RemoveButton_Click(object sender, RoutedEventArgs e)
        {
            Area area = SelectedArea;
            if (area == null) return;
            // DataStore deletes the area's goals in the database along with it and also drops it
            // from the selected areas.
            theApp.Data.DeleteArea(area);
            AreaList.ItemsSource = null;
            AreaList.ItemsSource = theApp.Data.Areas;
        }

        private void ColorButton_Click(object sender, RoutedEventArgs e)
        {
            Area area = SelectedArea;
            if (area == null) return;
            ColorPickerWindow picker = new ColorPickerWindow { Owner = this, PickedColor = area.Color };
            if (picker.ShowDialog() == true)
            {
                // Color.ToString() gives the "#AARRGGBB" form that Area.Color parses back.
                area.color = picker.PickedColor.ToString();
                theApp.Data.Database.UpdateArea(area.areaId, area.color, "color");
                // Items.Refresh re-reads the bound objects, so the list shows the new colour
                // without a rebind.
                AreaList.Items.Refresh();
            }
        }

        private void AreaList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ScoreSlider.IsEnabled = SelectedArea != null;
            if (SelectedArea != null)
            {
                // Areas read from the database or made by AddArea all have a Score, so Value has a
                // number to return.
                ScoreSlider.Value = SelectedArea.Score.Value;
            }
        }

        private void ScoreSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Area area = SelectedArea;
            // Showing the selected area's score moves the slider too; that writes nothing.
            if (area == null || area.Score == ScoreSlider.Value) return;
            area.Score = ScoreSlider.Value;
            // The invariant culture writes a dot decimal into the REAL column, for example 7.5 and
            // not 7,5, under any locale.
            theApp.Data.Database.UpdateArea(area.areaId, area.Score.Value.ToString(CultureInfo.InvariantCulture), "score");
            AreaList.Items.Refresh();
        }

        private void AreaList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A ClickCount of 2 or more on the preview event catches a double-click; the first
            // click has already selected the item.
            if (2 <= e.ClickCount)
            {
                Area area = SelectedArea;
                if (null != area)
                {
                    var dialog = new RenameWindow();
                    dialog.Owner = this;
                    dialog.NameTextBox.Text = area.name;
                    dialog.PromptLabel.Content = "Area Name:";
                    // Only a true dialog result renames, updating both the Area and its name
                    // column.
                    if (dialog.ShowDialog().Value)
                    {
                        area.name = dialog.NameTextBox.Text;
                        theApp.Data.Database.UpdateArea(area.areaId, area.name, "name");
                        AreaList.Items.Refresh();
                    }
                }
            }
        }
    }
}
