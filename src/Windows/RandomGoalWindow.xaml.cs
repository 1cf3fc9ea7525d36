/*
 * Shows one randomly picked unfinished goal from the current collection, filtered by two combo
 * boxes for area and priority. CurrentGoal is the state shared by the picker and the display:
 * GetRandomGoal sets it, or leaves it null when nothing matches, and ShowGoal must run after it to
 * update the text and buttons. Next, a filter change or completing a goal all draw a new goal the
 * same way. ParentPage must be set before Done is used, because completing a goal refreshes the
 * parent's goal list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using RenneVan;
using TaskOrganizer.DataClasses;
using TaskOrganizer.ServiceClasses;
using TaskOrganizer.Properties;
using static System.String;

namespace TaskOrganizer.Windows
{
    public partial class RandomGoalWindow
    {
        public Goal CurrentGoal;

        public RandomGoalWindow()
        {
            InitializeComponent();
        }

        private static string _L(string _l)
        {
            return _l;
        }

        // Link to the MainWindow
        public MainWindow3 ParentPage { get; set; }

        // Short access to the applications data
        public App theApp => (App)Application.Current;

        // Loading call method
        private void ContentLoaded(object sender, RoutedEventArgs e)
        {
            // Build the possible areaItems
            AreaFilter.Items.Clear();
            // A tag of -1 means no area filter. Each real area is tagged with its areaId and sits
            // one index after its position in Areas.
            AreaFilter.Items.Add(new ComboBoxItem { Content = _L("All"), Tag = -1 });

            foreach (var area in theApp.Data.Areas)
                AreaFilter.Items.Add(new ComboBoxItem { Content = area.name, Tag = area.areaId });

            // With all areas selected, or none, the combo shows All. Otherwise it preselects the
            // first selected area, shifted by one for the All item. For example, an area at Areas
            // index 2 maps to combo index 3. If that area is not found in Areas, IndexOf gives -1
            // and the index falls back to 0 (All).
            if (theApp.Data.SelectedAreas.Count == theApp.Data.Areas.Count)
                AreaFilter.SelectedIndex = 0;
            else if (0 < theApp.Data.SelectedAreas.Count)
            {
                var index = theApp.Data.Areas.IndexOf(theApp.Data.SelectedAreas[0]) + 1;
                AreaFilter.SelectedIndex = index;
            } // if
            else
                AreaFilter.SelectedIndex = 0;

            // Build the possible priorities
            PriorityFilter.Items.Clear();
            PriorityFilter.Items.Add(new ComboBoxItem { Content = _L("All"), Tag = -1 });
            // Priority tags are compared with Goal.Priority by equality, so goals with any other
            // priority value only appear under All.
            PriorityFilter.Items.Add(new ComboBoxItem { Content = _L("High"), Tag = 9 });
            PriorityFilter.Items.Add(new ComboBoxItem { Content = _L("Normal"), Tag = 5 });
            PriorityFilter.Items.Add(new ComboBoxItem { Content = _L("Low"), Tag = 1 });
            PriorityFilter.SelectedIndex = 0;

            // Build the random element
            GetRandomGoal();
            // Both filters now have a selection, so this pick can run fully.
            ShowGoal();
        } // ContentLoaded

        // Evaluates the escape key method
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (Key.Escape == e.Key)
                Close();
        } // Window_PreviewKeyDown

        // Evaluates the done pressed button method
        private void DoneButton_Click(object sender, RoutedEventArgs e)
        {
            if (null == CurrentGoal)
                return;

            // The parent list is refreshed so the main window matches the data, and then a new
            // goal is drawn.
            theApp.Data.CompleteGoal(CurrentGoal, true);
            ParentPage.RefreshGoalItems();
            GetRandomGoal();

            ShowGoal();
        } // DoneButton_Click

        // Evaluates the close pressed button method
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        } // CancelButton_Click

        // Evaluates the next pressed button method
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            GetRandomGoal();
            ShowGoal();
        } // NextButton_Click

        // Evaluates the Priority combobox selected changed method
        private void PriorityFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            GetRandomGoal();
            ShowGoal();
        } // PriorityFilter_SelectionChanged

        // Evaluates the Area combobox selected changed method
        private void AreaFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            GetRandomGoal();
            ShowGoal();
        } // AreaFilter_SelectionChanged

        // Shows the current goal method
        private void ShowGoal()
        {
            // With no goal, the placeholder text is shown and Next and Done are disabled and
            // hidden, so Done cannot act on a null goal.
            if (null == CurrentGoal)
            {
                GoalText.Text = Properties.Resources.TextNoUncompletedGoals;
                AreaText.Text = "-";
                NextButton.IsEnabled = false;
                DoneButton.IsEnabled = false;
                NextButton.Visibility = Visibility.Hidden;
                DoneButton.Visibility = Visibility.Hidden;
            }
            else
            {
                // If no area is found for the goal, the area text shows "-".
                var currentArea = AreaService.GetGoalArea(CurrentGoal);

                GoalText.Text = CurrentGoal.name;
                AreaText.Text = null != currentArea ? currentArea.name : "-";
                NextButton.IsEnabled = true;
                DoneButton.IsEnabled = true;
                NextButton.Visibility = Visibility.Visible;
                DoneButton.Visibility = Visibility.Visible;
            } // if 
        } // ShowGoal

        // Makes a random selection method
        private void GetRandomGoal()
        {
            // The goal is cleared first, so every early return below leaves CurrentGoal null.
            CurrentGoal = null;

            // Either combo may still lack a selection, for example while ContentLoaded is filling
            // them. Then no goal is picked.
            if (null == PriorityFilter.SelectedItem || null == AreaFilter.SelectedItem)
                return;

            // Get all goals
            List<Goal> goals = new List<Goal>();

            // InsertRange at 0 prepends each area's open goals for the current collection, so the
            // list ends up in reverse area order. That order only affects which index maps to
            // which goal.
            foreach (var area in theApp.Data.Areas)
                goals.InsertRange(0,area.goals
                    .Where(x => !x.IsDone && x.collectionId == theApp.Data.CurrentCollectionId)
                    .ToList());

            var selectedComboBoxItem = AreaFilter.SelectedItem as ComboBoxItem;
            // The tag must be an int, and -1 keeps goals from every area.
            var currentArea = (int)selectedComboBoxItem.Tag;

            if (-1 != currentArea)
                goals = goals
                    .Where(x => x.areaId == currentArea)
                    .ToList();

            selectedComboBoxItem = PriorityFilter.SelectedItem as ComboBoxItem;
            var currentPrio = (int)selectedComboBoxItem.Tag;

            if (-1 != currentPrio)
                goals = goals
                    .Where(x => x.Priority == currentPrio)
                    .ToList();

            if (0 == goals.Count)
            {
                CurrentGoal = null;
                return;
            } // if

            // The list is known to be non-empty here, and RandomPicker supplies the index within
            // the range 0 to goals.Count.
            var index = RandomPicker.Next(
                0,
                goals.Count);
            CurrentGoal = goals.ElementAt(index);

        } // GetRandomGoal
    } // RandomGoalWindow
} // TaskOrganizer.Windows
