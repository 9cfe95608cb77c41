using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Data.Linq.Mapping;

namespace Secret_Photos
{
    /// <summary>
    /// Row type of DimecastsDataContext.user. Id is assigned by the database on insert, so it stays
    /// unset on new objects until they are submitted.
    /// </summary>
    [Table]
    public class UserSettings
    {
        // Define an object ID. This defines the value as the primary key for the
        // database but also specifies that the value is managed by the database.
        [Column(IsPrimaryKey = true, IsDbGenerated = true, DbType = "INT NOT NULL", CanBeNull = false)]
        public int Id { get; set; }

        // The user's password.
        [Column]
        public string Password { get; set; }

       
    }
}
