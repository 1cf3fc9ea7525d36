namespace TaskOrganizer.DataClasses
{
    /// <summary>The report window's choices, kept for the session.</summary>
    public class ReportSettings
    {
        /// <summary>True puts the collection's name at the top of the report.</summary>
        public bool ShowTitle;
        /// <summary>True lets completed goals into the report.</summary>
        public bool ShowCompleted;
        /// <summary>1 or 2 columns.</summary>
        public int ColumnCount = 1;
    }
}
