using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TaskOrganizer.DataClasses;

namespace TaskOrganizer.Controls
{
    /// <summary>
    /// One area in the main window's goal list: its name, progress and a task row per goal of the
    /// current collection.
    /// </summary>
    public partial class GoalItemControl : UserControl
    {
        public App theApp => (App)Application.Current;
        public Area Area { get; set; }

        public GoalItemControl()
        {
            InitializeComponent();
            AddButton.Content = Properties.Resources.ButtonAddItem;
        }

        public void RefreshGoalItems()
        {
            AreaNameText.Text = Area.name;
            ProgressText.Text = Area.Progress + "%";
            GoalRows.Children.Clear();
            foreach (Goal goal in Area.goals.Where(g => g.collectionId == theApp.Data.CurrentCollectionId))
            {
                TaskRowControl row = new TaskRowControl { DataContext = goal };
                row.OnEnterPressed += Row_OnEnterPressed;
                row.OnTabPressed += Row_OnTabPressed;
                GoalRows.Children.Add(row);
            }
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            Goal goal = theApp.Data.AddGoal(Area, "");
            // Rebuilds every list, this one too, and updates the counters and the chart.
            theApp.CurrentMainWindow.RefreshGoalItems();
            GoalRows.Children.OfType<TaskRowControl>().First(r => r.DataContext == goal).BeginEdit();
        }

        private void Row_OnEnterPressed(object sender, TaskRowControl row)
        {
            // The row has written the edit to the database and its label only.
            ((Goal)row.DataContext).name = row.TitleLabel.Text;
        }

        private void Row_OnTabPressed(object sender, TaskRowControl row)
        {
            Row_OnEnterPressed(sender, row);
            int next = GoalRows.Children.IndexOf(row) + 1;
            if (next < GoalRows.Children.Count)
                ((TaskRowControl)GoalRows.Children[next]).BeginEdit();
        }
    }
}
