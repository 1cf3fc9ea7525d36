/*
 * Keeps one SQLite connection open for the object's life and runs every statement through it. The
 * constructor creates the five tables if they are missing, so an empty file becomes a working
 * store. Public methods build SQL for one table and pass it to the private helpers: Command binds
 * named parameters, Query maps each row through a callback into a list, Execute runs statements
 * without results, and Insert appends last_insert_rowid() to return the new id. Deleting a parent
 * removes its children's rows in the same command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.Sqlite;
using TaskOrganizer.DataClasses;

namespace TaskOrganizer.ServiceClasses
{
    /// <summary>
    /// The SQLite store of projects, collections, areas, goals and settings. The schema is
    /// created on first run. The field-named updates take their column from the caller.
    /// </summary>
    public class Database
    {
        private readonly SqliteConnection connection;

        public Database(string file)
        {
            // The connection is opened once here and is not closed anywhere in this class; every
            // later call relies on it staying open.
            connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file }.ToString());
            connection.Open();
            // IF NOT EXISTS makes this a no-op on later runs. The tables declare no foreign keys,
            // so the delete methods below remove child rows themselves.
            Execute(@"CREATE TABLE IF NOT EXISTS projects (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT NOT NULL);
                      CREATE TABLE IF NOT EXISTS collections (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT NOT NULL, project_id INTEGER NOT NULL);
                      CREATE TABLE IF NOT EXISTS areas (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT NOT NULL, color TEXT NOT NULL,
                          score REAL NOT NULL DEFAULT 0, project_id INTEGER NOT NULL);
                      CREATE TABLE IF NOT EXISTS goals (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT NOT NULL, priority INTEGER NOT NULL DEFAULT 5,
                          done INTEGER NOT NULL DEFAULT 0, collection_id INTEGER NOT NULL, area_id INTEGER NOT NULL);
                      CREATE TABLE IF NOT EXISTS settings (id INTEGER PRIMARY KEY, window_left REAL, window_top REAL, window_width REAL,
                          window_height REAL, window_state INTEGER, background_file TEXT);");
        }

        #region -> projects
        public int AddProject(string name)
        {
            return Insert("INSERT INTO projects (name) VALUES (@name)", ("@name", name));
        }

        public List<Project> GetProjects()
        {
            return Query("SELECT id, name FROM projects ORDER BY id",
                reader => new Project { projectId = reader.GetInt32(0), Name = reader.GetString(1) });
        }

        public void UpdateProject(int projectId, string value, string field)
        {
            Execute($"UPDATE projects SET {field} = @value WHERE id = @id", ("@value", value), ("@id", projectId));
        }

        /// <summary>Deletes the project with its collections, areas and their goals.</summary>
        public void DeleteProject(int projectId)
        {
            // Goals are deleted first, while the areas and collections rows still exist for the
            // subqueries to find. A goal matches if either its area or its collection belongs to
            // the project. The project row goes last, after everything that points to it.
            Execute(@"DELETE FROM goals WHERE area_id IN (SELECT id FROM areas WHERE project_id = @id)
                          OR collection_id IN (SELECT id FROM collections WHERE project_id = @id);
                      DELETE FROM areas WHERE project_id = @id;
                      DELETE FROM collections WHERE project_id = @id;
                      DELETE FROM projects WHERE id = @id;", ("@id", projectId));
        }
        #endregion <- projects

        #region -> collections
        public bool AddCollection(string name, int projectId)
        {
            // AUTOINCREMENT ids start at 1, so a successful insert yields true.
            return 0 < Insert("INSERT INTO collections (name, project_id) VALUES (@name, @project)", ("@name", name), ("@project", projectId));
        }

        public List<Collection> GetCollections(int projectId)
        {
            return Query("SELECT id, name FROM collections WHERE project_id = @project ORDER BY id",
                reader => new Collection { collectionId = reader.GetInt32(0), title = reader.GetString(1) }, ("@project", projectId));
        }

        public void UpdateCollection(int collectionId, string value, string field)
        {
            Execute($"UPDATE collections SET {field} = @value WHERE id = @id", ("@value", value), ("@id", collectionId));
        }

        /// <summary>Deletes the collection and its goals.</summary>
        public void DeleteCollection(int collectionId)
        {
            Execute("DELETE FROM goals WHERE collection_id = @id; DELETE FROM collections WHERE id = @id;", ("@id", collectionId));
        }
        #endregion <- collections

        #region -> areas
        public int AddArea(string name, string color, int projectId)
        {
            return Insert("INSERT INTO areas (name, color, project_id) VALUES (@name, @color, @project)",
                ("@name", name), ("@color", color), ("@project", projectId));
        }

        public List<Area> GetAreas(int projectId)
        {
            // score is NOT NULL with default 0, so GetDouble always has a value and Score is set
            // for every area read here.
            return Query("SELECT id, name, color, score FROM areas WHERE project_id = @project ORDER BY id",
                reader => new Area { areaId = reader.GetInt32(0), name = reader.GetString(1), color = reader.GetString(2), Score = reader.GetDouble(3) },
                ("@project", projectId));
        }

        public void UpdateArea(int areaId, string value, string field)
        {
            Execute($"UPDATE areas SET {field} = @value WHERE id = @id", ("@value", value), ("@id", areaId));
        }

        /// <summary>Deletes the area and its goals.</summary>
        public void DeleteArea(int areaId)
        {
            // Nothing in the schema cascades, so the area's goals are deleted in the same command.
            Execute("DELETE FROM goals WHERE area_id = @id; DELETE FROM areas WHERE id = @id;", ("@id", areaId));
        }
        #endregion <- areas

        #region -> goals
        public int AddGoal(string name, int collectionId, int areaId)
        {
            return Insert("INSERT INTO goals (name, collection_id, area_id) VALUES (@name, @collection, @area)",
                ("@name", name), ("@collection", collectionId), ("@area", areaId));
        }

        /// <summary>The goals of every area of the project.</summary>
        public List<Goal> GetGoals(int projectId)
        {
            // Goals are scoped to the project through the join on their area; their collection is
            // not checked here. done, stored as 0 or 1, reads back through GetBoolean as false or
            // true.
            return Query(@"SELECT g.id, g.name, g.priority, g.done, g.collection_id, g.area_id FROM goals g
                           JOIN areas a ON a.id = g.area_id WHERE a.project_id = @project ORDER BY g.id",
                reader => new Goal
                {
                    goalId = reader.GetInt32(0),
                    name = reader.GetString(1),
                    Priority = reader.GetInt32(2),
                    IsDone = reader.GetBoolean(3),
                    collectionId = reader.GetInt32(4),
                    areaId = reader.GetInt32(5)
                },
                ("@project", projectId));
        }

        public void UpdateGoalField(int goalId, string value, string field)
        {
            // The value is bound as text; SQLite's column affinity stores text such as "1" as the
            // integer 1 in INTEGER columns such as done.
            Execute($"UPDATE goals SET {field} = @value WHERE id = @id", ("@value", value), ("@id", goalId));
        }

        public void DeleteGoal(int goalId)
        {
            Execute("DELETE FROM goals WHERE id = @id", ("@id", goalId));
        }
        #endregion <- goals

        #region -> settings
        /// <summary>
        /// Reads the single row with id 1 that SaveSettings writes.
        /// </summary>
        public Settings LoadSettings()
        {
            // Before the first save there is no row, and the defaults hold.
            return Query("SELECT window_left, window_top, window_width, window_height, window_state, background_file FROM settings WHERE id = 1",
                reader => new Settings
                {
                    WindowLeft = reader.GetDouble(0),
                    WindowTop = reader.GetDouble(1),
                    WindowWidth = reader.GetDouble(2),
                    WindowHeight = reader.GetDouble(3),
                    WindowState = reader.GetInt32(4),
                    BackgroundFile = reader.GetString(5)
                }).FirstOrDefault() ?? new Settings();
        }

        public void SaveSettings(Settings settings)
        {
            // INSERT OR REPLACE with the fixed id 1 keeps exactly one settings row: the first save
            // inserts it and each later save overwrites it. A null BackgroundFile is stored as
            // empty text, so LoadSettings' GetString has a string to read.
            Execute(@"INSERT OR REPLACE INTO settings (id, window_left, window_top, window_width, window_height, window_state, background_file)
                      VALUES (1, @left, @top, @width, @height, @state, @background)",
                ("@left", settings.WindowLeft), ("@top", settings.WindowTop), ("@width", settings.WindowWidth),
                ("@height", settings.WindowHeight), ("@state", settings.WindowState), ("@background", settings.BackgroundFile ?? ""));
        }
        #endregion <- settings

        private SqliteCommand Command(string sql, params (string name, object value)[] parameters)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            // AddWithValue infers each parameter's type from the boxed value, so ints, doubles and
            // strings go in as their own types.
            foreach (var (name, value) in parameters)
                command.Parameters.AddWithValue(name, value);
            return command;
        }

        private List<T> Query<T>(string sql, Func<SqliteDataReader, T> read, params (string name, object value)[] parameters)
        {
            var rows = new List<T>();
            // The reader and the command are disposed before the list returns, so callers get
            // fully read rows and no open reader.
            using (var command = Command(sql, parameters))
            using (var reader = command.ExecuteReader())
                while (reader.Read())
                    rows.Add(read(reader));
            return rows;
        }

        private void Execute(string sql, params (string name, object value)[] parameters)
        {
            using (var command = Command(sql, parameters))
                command.ExecuteNonQuery();
        }

        /// <summary>Runs an INSERT and returns the new row's id.</summary>
        private int Insert(string sql, params (string name, object value)[] parameters)
        {
            // last_insert_rowid() comes back as a 64-bit integer boxed as long. It is unboxed as
            // long before narrowing, because casting the object straight to int would throw.
            using (var command = Command(sql + "; SELECT last_insert_rowid();", parameters))
                return (int)(long)command.ExecuteScalar();
        }
    }
}
