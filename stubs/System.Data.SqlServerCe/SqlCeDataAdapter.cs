// Stand-in for SQL Server Compact 3.5's SqlCeDataAdapter: fills DataTables from a SqlCeCommand.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataAdapter : DbDataAdapter
    {
        internal SqlCeDataAdapter()
        {
        }

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }
    }
}
