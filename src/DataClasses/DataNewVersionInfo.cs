namespace TaskOrganizer.DataClasses
{
    /// <summary>The update server's answer to the version check.</summary>
    public class DataNewVersionInfo
    {
        public string versionValue;
    }
}
