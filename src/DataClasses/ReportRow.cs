namespace TaskOrganizer.DataClasses
{
    /// <summary>One area in the report window's list, with whether it is printed.</summary>
    public class ReportRow
    {
        public Area area { get; set; }
        public bool isEnable { get; set; }
        public string objectName { get; set; }
    }
}
