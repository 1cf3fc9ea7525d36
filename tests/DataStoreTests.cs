/*
 * Tests the SQLite-backed data store by driving it the way the windows do. Each test opens a store
 * on its own temporary database file, makes a project with one collection, changes it through the
 * store and its Database member, then opens a second store on the same file to check what was
 * written. OpenNewProject, ReloadProject and Reopen fix the call order a store needs before its
 * collections, areas and goals can be read: make a project current, reload, load goals, then pick
 * a current collection. xUnit builds a new class instance for each test, so each test gets a fresh
 * file, which Dispose deletes.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using TaskOrganizer.DataClasses;
using TaskOrganizer.ServiceClasses;
using Xunit;

namespace TaskOrganizer.Tests
{
    /// <summary>
    /// The data layer as the windows use it: App opens a project, MainWindow3 reloads it, and the
    /// windows change it through theApp.Data and theApp.Data.Database.
    /// </summary>
    public class DataStoreTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name gives each test instance its own database file, so no test sees rows
        /// left by another.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "TaskOrganizer-" + Guid.NewGuid() + ".db");
        private readonly DataStore data;

        public DataStoreTests()
        {
            data = Open();
        }

        public void Dispose()
        {
            // Pooled connections can keep the file open, so the pools are cleared before
            // File.Delete tries to remove it.
            SqliteConnection.ClearAllPools();
            File.Delete(file);
        }

        /// <summary>A store on the test's database file, as App makes it on start.</summary>
        private DataStore Open()
        {
            // Each call makes a separate store on the same file, so a second store sees only what
            // the first wrote to the database, not its objects in memory.
            return new DataStore(file);
        }

        /// <summary>A project with one collection opened as MainWindow3 opens it.</summary>
        private Project OpenNewProject(DataStore store)
        {
            Project project = store.Projects.Create("Project");
            store.Database.AddCollection("Collection", project.projectId);
            ReloadProject(store, project.projectId);
            // Collections is filled only by the reload above, so the current collection can be
            // picked only after ReloadProject; goals added later go into this collection.
            store.CurrentCollectionId = store.Collections[0].collectionId;
            return project;
        }

        /// <summary>
        /// Sets the project first because reload and LoadGoals read the collections, areas and
        /// goals of the current project; tests call it again to switch projects or refresh.
        /// </summary>
        private static void ReloadProject(DataStore store, int projectId)
        {
            store.CurrentProjectId = projectId;
            store.reload();
            store.LoadGoals(null);
        }

        /// <summary>The same project read from the database again.</summary>
        private DataStore Reopen(DataStore store)
        {
            // A fresh store on the same file, pointed at the same project and collection;
            // RecalculateProgress runs after the collection is set, so the area progress and
            // counters asserted later belong to that collection.
            DataStore again = Open();
            ReloadProject(again, store.CurrentProjectId);
            again.CurrentCollectionId = store.CurrentCollectionId;
            again.RecalculateProgress();
            return again;
        }

        [Fact]
        public void Collection_is_added_renamed_and_deleted_with_its_goals()
        {
            OpenNewProject(data);
            Area area = data.AddArea("Health");

            Assert.True(data.Database.AddCollection("Second", data.CurrentProjectId));
            Collection second = data.Database.GetCollections(data.CurrentProjectId).Last();
            // Field updates take the id, the new value as text and the field name as a string;
            // UpdateGoalField, UpdateArea and Projects.UpdateField take the same order.
            data.Database.UpdateCollection(second.collectionId, "Renamed", "name");
            Assert.Equal(new[] { "Collection", "Renamed" }, data.Database.GetCollections(data.CurrentProjectId).Select(c => c.title));

            // AddGoal puts a goal into whichever collection is current, so switching here leaves
            // one goal in each collection.
            data.CurrentCollectionId = second.collectionId;
            data.AddGoal(area, "goes with the collection");
            data.CurrentCollectionId = data.Collections[0].collectionId;
            data.AddGoal(area, "stays");
            data.Database.DeleteCollection(second.collectionId);

            // Only the first collection and its goal come back, showing the goal in the deleted
            // collection was deleted with it.
            DataStore again = Reopen(data);
            Assert.Equal(new[] { "Collection" }, again.Collections.Select(c => c.title));
            Assert.Equal(new[] { "stays" }, again.Areas.Single().goals.Select(g => g.name));
        }

        [Fact]
        public void Collections_belong_to_their_project()
        {
            OpenNewProject(data);
            Project other = data.Projects.Create("Other");
            data.Database.AddCollection("Other's", other.projectId);

            // After switching, Collections holds only the other project's collection, not the
            // first project's.
            ReloadProject(data, other.projectId);
            Assert.Equal(new[] { "Other's" }, data.Collections.Select(c => c.title));
        }

        [Fact]
        public void Goal_added_to_an_area_is_in_the_current_collection()
        {
            OpenNewProject(data);
            Area area = data.AddArea("Work");
            Goal goal = data.AddGoal(area, "Write report");

            Assert.Same(goal, area.goals.Single());
            Goal stored = Reopen(data).Areas.Single().goals.Single();
            // A new goal is stored with priority 5 and not done.
            Assert.Equal(("Write report", data.CurrentCollectionId, area.areaId, 5, false),
                (stored.name, stored.collectionId, stored.areaId, stored.Priority, stored.IsDone));
        }

        [Fact]
        public void Goal_is_done_and_undone()
        {
            OpenNewProject(data);
            Goal goal = data.AddGoal(data.AddArea("Work"), "Call");
            string changed = null;
            goal.PropertyChanged += (s, e) => changed = e.PropertyName;

            // CompleteGoal raises PropertyChanged for IsDone on the goal object and also writes
            // the state, as the reopened store shows.
            data.CompleteGoal(goal, true);
            Assert.Equal(nameof(Goal.IsDone), changed);
            Assert.True(Reopen(data).Areas.Single().goals.Single().IsDone);

            data.CompleteGoal(goal, false);
            Assert.False(goal.IsDone);
            Assert.False(Reopen(data).Areas.Single().goals.Single().IsDone);
        }

        [Fact]
        public void Goal_priority_and_name_are_written()
        {
            OpenNewProject(data);
            Goal goal = data.AddGoal(data.AddArea("Work"), "");

            // As the task row does: the database first, then the goal.
            data.Database.UpdateGoalField(goal.goalId, "9", "priority");
            // Priority goes in as the text "9" and is read back as the number 9.
            data.Database.UpdateGoalField(goal.goalId, "Plan the week", "name");

            Goal stored = Reopen(data).Areas.Single().goals.Single();
            Assert.Equal(9, stored.Priority);
            Assert.Equal("Plan the week", stored.name);
        }

        [Fact]
        public void Goal_is_deleted_from_its_area_and_the_database()
        {
            OpenNewProject(data);
            Area area = data.AddArea("Work");
            Goal gone = data.AddGoal(area, "gone");
            data.AddGoal(area, "kept");

            // DeleteGoal removes the goal from its area's list in memory as well as from the
            // database.
            data.DeleteGoal(gone);

            Assert.Equal(new[] { "kept" }, area.goals.Select(g => g.name));
            Assert.Equal(new[] { "kept" }, Reopen(data).Areas.Single().goals.Select(g => g.name));
        }

        [Fact]
        public void Progress_and_counters_follow_the_current_collection_and_the_selected_areas()
        {
            OpenNewProject(data);
            Area work = data.AddArea("Work");
            Area home = data.AddArea("Home");
            Area empty = data.AddArea("Empty");
            data.CompleteGoal(data.AddGoal(work, "done"), true);
            data.AddGoal(work, "open");
            data.AddGoal(work, "open too");
            data.CompleteGoal(data.AddGoal(home, "done"), true);
            data.Database.AddCollection("Other", data.CurrentProjectId);
            data.CurrentCollectionId = data.Database.GetCollections(data.CurrentProjectId).Last().collectionId;
            data.AddGoal(home, "in the other collection");
            data.CurrentCollectionId = data.Collections[0].collectionId;

            DataStore again = Reopen(data);
            // Worked numbers: Work has 1 of 3 done, giving 33; Home has 1 of 1 done in the current
            // collection, giving 100, because its goal in the other collection is not counted;
            // Empty has no goals and reads 0. Counts are 4 goals, 2 done.
            Assert.Equal(new[] { 33, 100, 0 }, again.Areas.Select(a => a.Progress));
            Assert.Equal(4, again.TotalGoalCount);
            Assert.Equal(4, again.GetGoalCount());
            Assert.Equal(2, again.GetCompletedCount());

            // A sector click narrows the selection to one area.
            again.SelectedAreas.Clear();
            again.SelectedAreas.Add(again.Areas[0]);
            // TotalGoalCount stays 4 for the whole collection, while GetGoalCount and
            // GetCompletedCount cover only the selected area: Work's 3 goals, 1 done.
            Assert.Equal(4, again.TotalGoalCount);
            Assert.Equal(3, again.GetGoalCount());
            Assert.Equal(1, again.GetCompletedCount());
        }

        [Fact]
        public void Reload_selects_every_area_again()
        {
            OpenNewProject(data);
            data.AddArea("Work");
            data.AddArea("Home");
            // Reloading here loads the two new areas, so Areas[1] below is Home.
            ReloadProject(data, data.CurrentProjectId);
            data.SelectedAreas.Clear();
            data.SelectedAreas.Add(data.Areas[1]);

            data.reload();

            // reload puts every area back in SelectedAreas, undoing the narrowed selection.
            Assert.Equal(data.Areas, data.SelectedAreas);
            Assert.Equal(2, data.SelectedAreas.Count);
        }

        [Fact]
        public void Settings_are_saved_and_read_back()
        {
            Settings first = data.Settings;
            // A new database already has positive default window sizes.
            Assert.True(first.WindowWidth > 0 && first.WindowHeight > 0);

            first.WindowLeft = 12.5;
            first.WindowTop = 30;
            first.WindowWidth = 800;
            first.WindowHeight = 600;
            first.WindowState = 2;
            first.BackgroundFile = "background-sea.jpg";
            data.SaveSettings();

            // Read through a new store, so the values come from the file rather than the Settings
            // object changed above.
            Settings read = Open().Settings;
            Assert.Equal((12.5, 30d, 800d, 600d, 2, "background-sea.jpg"),
                (read.WindowLeft, read.WindowTop, read.WindowWidth, read.WindowHeight, read.WindowState, read.BackgroundFile));
        }

        [Fact]
        public void Project_is_renamed_and_deleted_with_all_it_holds()
        {
            Project project = OpenNewProject(data);
            Project other = data.Projects.Create("Other");
            Area area = data.AddArea("Work");
            data.AddGoal(area, "goal");

            data.Projects.UpdateField(project.projectId, "Renamed", "name");
            Assert.Equal(new[] { "Renamed", "Other" }, Open().Projects.Select(p => p.Name));

            data.Projects.Delete(project.projectId);
            // Delete also removes the project from the store's in-memory Projects list.
            Assert.Equal(new[] { other.projectId }, data.Projects.Select(p => p.projectId));
            DataStore again = Open();
            Assert.Equal(new[] { "Other" }, again.Projects.Select(p => p.Name));
            // Reloading the deleted project's id finds no collections, areas or goals, so its rows
            // were deleted with it.
            ReloadProject(again, project.projectId);
            Assert.Empty(again.Collections);
            Assert.Empty(again.Areas);
            Assert.Empty(again.Database.GetGoals(project.projectId));
        }

        [Fact]
        public void Area_is_added_renamed_coloured_scored_and_deleted_with_its_goals()
        {
            OpenNewProject(data);
            Area kept = data.AddArea("New area");
            Area gone = data.AddArea("Gone");
            data.AddGoal(gone, "goes with the area");
            data.AddGoal(kept, "stays");

            // As the Areas window writes each change.
            data.Database.UpdateArea(kept.areaId, "Health", "name");
            data.Database.UpdateArea(kept.areaId, "#FF102030", "color");
            // The score is written as the text "7.5" and read back as the number 7.5.
            data.Database.UpdateArea(kept.areaId, "7.5", "score");
            // DeleteArea removes the area from Areas at once, before any reload.
            data.DeleteArea(gone);
            Assert.DoesNotContain(gone, data.Areas);

            DataStore again = Reopen(data);
            Area stored = again.Areas.Single();
            Assert.Equal(("Health", "#FF102030", 7.5), (stored.name, stored.color, stored.Score.Value));
            Assert.Equal(new[] { "stays" }, stored.goals.Select(g => g.name));
            // Only the kept area's goal is left in the project's goals in the database.
            Assert.Single(again.Database.GetGoals(again.CurrentProjectId));
        }

        [Fact]
        public void New_area_starts_with_a_score_and_a_colour()
        {
            OpenNewProject(data);
            data.AddArea("New area");

            Area stored = Reopen(data).Areas.Single();
            // A new area is stored with score 0 and the colour DataStore.NewAreaColor.
            Assert.Equal(0, stored.Score);
            Assert.Equal(DataStore.NewAreaColor, stored.color);
        }
    }
}
