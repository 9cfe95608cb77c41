using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Data.Linq;

namespace Secret_Photos
{
    /// <summary>
    /// LINQ to SQL context over a SQL CE file. The connection string is fixed, so every instance
    /// opens the same database in isolated storage.
    /// </summary>
    public class DimecastsDataContext : DataContext
    {
        // Pass the connection string to the base class.
        public DimecastsDataContext()
            : base("Data Source=isostore:/DimecastsData.sdf")
        { }

        // Specify a table for the user settings.
        public Table<UserSettings> user;
    }
}
