using System.IO;
using System.Linq;
using System.Windows;
using TaskOrganizer.DataClasses;
using TaskOrganizer.ServiceClasses;
using TaskOrganizer.Windows;

namespace TaskOrganizer
{
    public partial class App : Application
    {
        /// <summary>Appended to the update and licence server addresses.</summary>
        public static string BaseUrl = "http://localhost/TaskOrganizer";
        /// <summary>The folder under the user's application data that holds the database.</summary>
        public static string AppFolderName = "TaskOrganizer";

        public DataStore Data { get; private set; }
        /// <summary>Set by MainWindow3 when it is loaded, cleared when it closes.</summary>
        public MainWindow3 CurrentMainWindow { get; set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            Data = new DataStore(Path.Combine(FileHelper.GetAppDataFolder(AppFolderName), "TaskOrganizer.db"));
            // The first project opens; on first run there is none, so one is made with one collection.
            Project project = Data.Projects.FirstOrDefault();
            if (project == null)
            {
                project = Data.Projects.Create(TaskOrganizer.Properties.Resources.TextNewProject);
                Data.Database.AddCollection(TaskOrganizer.Properties.Resources.TextNewCollection, project.projectId);
            }
            new MainWindow3 { CurrentProject = project }.Show();
        }

        public void UpdateSubscriptionButton()
        {
            CurrentMainWindow.UpdateSubscriptionButton();
        }
    }
}
