/*
 * Mirrors the projects table as an in-memory list. The constructor fills it once from the
 * database. Create and Delete write to the database first and then change the list. UpdateField
 * writes only to the database and leaves the listed Project unchanged.
 */
using System.Collections.Generic;
using TaskOrganizer.DataClasses;

namespace TaskOrganizer.ServiceClasses
{
    /// <summary>The stored projects (theApp.Data.Projects).</summary>
    public class ProjectList : List<Project>
    {
        private readonly Database database;

        public ProjectList(Database database)
        {
            this.database = database;
            AddRange(database.GetProjects());
        }

        public Project Create(string name)
        {
            var project = new Project { projectId = database.AddProject(name), Name = name };
            Add(project);
            return project;
        }

        public void UpdateField(int projectId, string value, string field)
        {
            database.UpdateProject(projectId, value, field);
        }

        /// <summary>Deletes the project with all it holds.</summary>
        public void Delete(int projectId)
        {
            database.DeleteProject(projectId);
            RemoveAll(p => p.projectId == projectId);
        }
    }
}
