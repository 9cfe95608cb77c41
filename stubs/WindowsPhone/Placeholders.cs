// Stand-in for parts of the phone's platform that the app names and never runs: the LINQ to SQL types (no database
// behind them) and one type for each namespace that the app's files name in a using and use nothing of.
using System;

namespace System.Data.Linq
{
    public class DataContext
    {
        public DataContext(string fileOrConnection)
        {
        }
    }

    public sealed class Table<TEntity>
    {
    }
}

namespace System.Data.Linq.Mapping
{
    public sealed class TableAttribute : Attribute
    {
    }

    public sealed class ColumnAttribute : Attribute
    {
        public bool IsPrimaryKey;
        public bool IsDbGenerated;
        public string DbType;
        public bool CanBeNull;
    }
}

namespace System.Windows.Ink
{
    public class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
    }
}

namespace System.Windows.Documents
{
    public class Run
    {
    }
}

namespace System.Windows.Shapes
{
    public class Shape
    {
    }
}
