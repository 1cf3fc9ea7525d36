using System.Collections.Generic;
using System.Linq;
using TaskOrganizer.DataClasses;

namespace TaskOrganizer.ServiceClasses
{
    /// <summary>
    /// The application's data (theApp.Data): the current project's collections, areas and their
    /// goals, the selection of areas the main window shows, and the settings.
    /// </summary>
    public class DataStore
    {
        /// <summary>The colour a new area starts with.</summary>
        public const string NewAreaColor = "#FF4682B4";

        public Database Database { get; }
        public Settings Settings { get; }
        public ReportSettings ReportSettings { get; } = new ReportSettings();
        public ProjectList Projects { get; }
        public int CurrentProjectId { get; set; }
        public int CurrentCollectionId { get; set; }
        public List<Collection> Collections { get; } = new List<Collection>();
        public List<Area> Areas { get; } = new List<Area>();
        public List<Area> SelectedAreas { get; } = new List<Area>();

        public DataStore(string databaseFile)
        {
            Database = new Database(databaseFile);
            Settings = Database.LoadSettings();
            Projects = new ProjectList(Database);
        }

        public void SaveSettings()
        {
            Database.SaveSettings(Settings);
        }

        /// <summary>Reads the areas and collections of the current project; every area is selected.</summary>
        public void reload()
        {
            Collections.Clear();
            Collections.AddRange(Database.GetCollections(CurrentProjectId));
            Areas.Clear();
            Areas.AddRange(Database.GetAreas(CurrentProjectId));
            SelectedAreas.Clear();
            SelectedAreas.AddRange(Areas);
        }

        /// <summary>Reads the goals of the project into their areas: into the given area only, or all when null.</summary>
        public void LoadGoals(Area area)
        {
            var goals = Database.GetGoals(CurrentProjectId);
            foreach (var a in Areas.Where(x => area == null || x == area))
                a.goals = goals.Where(g => g.areaId == a.areaId).ToList();
            RecalculateProgress();
        }

        /// <summary>Each area's progress: the whole percent of its done goals in the current collection.</summary>
        public void RecalculateProgress()
        {
            foreach (var area in Areas)
            {
                var goals = CurrentGoals(area).ToList();
                area.Progress = goals.Count == 0 ? 0 : goals.Count(g => g.IsDone) * 100 / goals.Count;
            }
        }

        /// <summary>The goals of the current collection in all areas.</summary>
        public int TotalGoalCount => Areas.Sum(a => CurrentGoals(a).Count());

        /// <summary>The goals of the current collection in the selected areas.</summary>
        public int GetGoalCount()
        {
            return SelectedAreas.Sum(a => CurrentGoals(a).Count());
        }

        /// <summary>The done goals of the current collection in the selected areas.</summary>
        public int GetCompletedCount()
        {
            return SelectedAreas.Sum(a => CurrentGoals(a).Count(g => g.IsDone));
        }

        public Goal AddGoal(Area area, string name)
        {
            var goal = new Goal { name = name, collectionId = CurrentCollectionId, areaId = area.areaId };
            goal.goalId = Database.AddGoal(name, CurrentCollectionId, area.areaId);
            area.goals.Add(goal);
            return goal;
        }

        public void CompleteGoal(Goal goal, bool done)
        {
            Database.UpdateGoalField(goal.goalId, done ? "1" : "0", "done");
            goal.IsDone = done;
        }

        public void DeleteGoal(Goal goal)
        {
            Database.DeleteGoal(goal.goalId);
            foreach (var area in Areas)
                area.goals.Remove(goal);
        }

        public Area AddArea(string name)
        {
            var area = new Area { name = name, color = NewAreaColor, Score = 0 };
            area.areaId = Database.AddArea(name, NewAreaColor, CurrentProjectId);
            Areas.Add(area);
            return area;
        }

        /// <summary>Deletes the area with its goals.</summary>
        public void DeleteArea(Area area)
        {
            Database.DeleteArea(area.areaId);
            Areas.Remove(area);
            SelectedAreas.Remove(area);
        }

        private IEnumerable<Goal> CurrentGoals(Area area)
        {
            return area.goals.Where(g => g.collectionId == CurrentCollectionId);
        }
    }
}
