/*
 * Selects the whole row of a cell as the grid starts editing it, after unselecting the row it
 * selected the time before.
 */
namespace IISBackup
{
	public class SelectingTextBoxColumn : System.Windows.Forms.DataGridTextBoxColumn
	{
		private int selectedRow = -1;

		public SelectingTextBoxColumn()
		{
		}

		protected override void Edit(System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			// Indexes up to Count, one past the last data row, are unselected; a stale index
			// beyond that is skipped.
			if (selectedRow > -1 && selectedRow < source.List.Count + 1)
			{
				this.DataGridTableStyle.DataGrid.UnSelect(selectedRow);
			}
			selectedRow = rowNum;
			this.DataGridTableStyle.DataGrid.Select(selectedRow);
		}
	}
}
