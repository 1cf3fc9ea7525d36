namespace TaskOrganizer.DataClasses
{
    /// <summary>The main window's placement and background, kept in the database.</summary>
    public class Settings
    {
        public double WindowLeft = 100;
        public double WindowTop = 100;
        public double WindowWidth = 1100;
        public double WindowHeight = 700;
        /// <summary>A System.Windows.WindowState as int: 0 normal.</summary>
        public int WindowState;
        /// <summary>One of the built-in background names, or the path of a copied image.</summary>
        public string BackgroundFile = "";
    }
}
