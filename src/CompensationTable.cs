using System.Windows.Forms;

namespace NFCSmartTool
{
    /// <summary>
    /// The A+ DT8 table on the A+ DT8 page: column 0 CMD, the commanded colour temperature, and
    /// column 1 ACT, the measured one. A driver holds at most 31 entries.
    /// </summary>
    class CompensationTable
    {
        private const int MAX_ROWS = 31;

        /// <summary>
        /// One row per interval from phyWarm up to phyCool, the last row at phyCool. ACT starts
        /// equal to CMD.
        /// </summary>
        public void ShowTable(DataGridView grid, int phyCool, int phyWarm, int interval)
        {
            CreateColumns(grid);
            for (int cmd = phyWarm; cmd < phyCool && grid.RowCount < MAX_ROWS - 1; cmd += interval)
            {
                grid.Rows.Add(cmd, cmd);
            }
            grid.Rows.Add(phyCool, phyCool);
        }

        /// <summary>
        /// The first size entries of cmd and act, as a driver or a file holds them.
        /// </summary>
        public void LoadTable(DataGridView grid, int size, int[] cmd, int[] act)
        {
            CreateColumns(grid);
            for (int i = 0; i < size; i++)
            {
                grid.Rows.Add(cmd[i], act[i]);
            }
        }

        public void DeleteTable(DataGridView grid)
        {
            grid.Columns.Clear();
        }

        /// <summary>
        /// An empty grid with the two columns and no new-row line, so RowCount is the number of
        /// entries.
        /// </summary>
        private void CreateColumns(DataGridView grid)
        {
            grid.Columns.Clear();
            grid.AllowUserToAddRows = false;
            grid.Columns.Add("CMD", "CMD");
            grid.Columns.Add("ACT", "ACT");
            grid.Columns[0].ReadOnly = true;
        }
    }
}
