namespace TaskOrganizer.DataClasses
{
    /// <summary>A project: it holds areas and collections.</summary>
    public class Project
    {
        public int projectId;
        public string Name { get; set; }
    }
}
