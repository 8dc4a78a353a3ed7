namespace QuataRen.Designer.DataSource
{
    /// <summary>
    /// The database connections of DataSource.xml, read by the main window at start.
    /// </summary>
    public class Global
    {
        public static QuataRen.DataSourceConfig.DataSources gDataSources = new QuataRen.DataSourceConfig.DataSources();
    }
}
