namespace TaskOrganizer.DataClasses
{
    /// <summary>A goal list of a project.</summary>
    public class Collection
    {
        public int collectionId;
        public string title { get; set; }
    }
}
