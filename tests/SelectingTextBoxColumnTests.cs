/*
 * Builds a shown form with a three-row grid whose only column is a SelectingTextBoxColumn, then
 * moves the current cell down and checks the selection follows it.
 */
using System.Data;
using System.Windows.Forms;
using IISBackup;
using Xunit;

public class SelectingTextBoxColumnTests
{
	[Fact]
	public void MakingACellCurrentSelectsOnlyItsRow()
	{
		DataTable table = new DataTable("sites");
		table.Columns.Add("name");
		table.Rows.Add("one");
		table.Rows.Add("two");
		table.Rows.Add("three");

		using (Form form = new Form())
		{
			DataGrid grid = new DataGrid();
			DataGridTableStyle style = new DataGridTableStyle();
			// Must match the DataTable name for the style to apply.
			style.MappingName = "sites";
			SelectingTextBoxColumn column = new SelectingTextBoxColumn();
			column.MappingName = "name";
			style.GridColumnStyles.Add(column);
			grid.TableStyles.Add(style);
			form.Controls.Add(grid);
			grid.DataSource = table;
			form.Show();

			grid.CurrentCell = new DataGridCell(1, 0);
			Assert.True(grid.IsSelected(1));

			// Moving on must both select row 2 and clear row 1.
			grid.CurrentCell = new DataGridCell(2, 0);
			Assert.True(grid.IsSelected(2));
			Assert.False(grid.IsSelected(1));
		}
	}
}
