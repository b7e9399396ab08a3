/*
 * Runs ConfigStore's SQL helpers against a server process that SqlServerFixture starts once for
 * the test class, shared through IClassFixture. The fixture picks a free port, launches the Python
 * script beside the test binaries, waits until the port accepts connections and hands out the
 * connection string; Dispose kills the process and waits for it.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using IISBackup;
using Xunit;

// Starts the SQL Server stand-in (stubs/sqlserver) on a free loopback port for these tests and stops it after them.
public class SqlServerFixture : IDisposable
{
	public readonly string ConnectionString;
	private readonly Process server;

	public SqlServerFixture()
	{
		// Port 0 lets the OS choose a free port; the listener stops at once so the script can bind
		// it.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();

		string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tds_server.py");
		server = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + port) { UseShellExecute = false });
		// Polls up to 100 times, 100 ms apart, about ten seconds; if the server never answers, the
		// loop just ends and the tests fail on connect.
		for (int i = 0; i < 100; i++)
		{
			try
			{
				using (new TcpClient("127.0.0.1", port)) break;
			}
			catch (SocketException)
			{
				Thread.Sleep(100);
			}
		}
		ConnectionString = "Server=127.0.0.1," + port + ";Database=demo;User ID=sa;Password=pw";
	}

	public void Dispose()
	{
		server.Kill();
		server.WaitForExit();
	}
}

public class SqlTests : IClassFixture<SqlServerFixture>
{
	private readonly string connectionString;

	public SqlTests(SqlServerFixture fixture)
	{
		connectionString = fixture.ConnectionString;
	}

	[Fact]
	public void InsertedRowsFillTheNamedTable()
	{
		ConfigStore store = new ConfigStore();
		store.ExecuteCommand("create table sites(id int, name nvarchar(50))", connectionString);
		// Each single-row insert reports one affected row.
		Assert.Equal(1, store.ExecuteCommand("insert into sites values(1, 'Default Web Site')", connectionString));
		Assert.Equal(1, store.ExecuteCommand("insert into sites values(2, 'Backup')", connectionString));

		string message;
		// "Sites" names the table the rows fill, and the order by fixes their order.
		DataSet ds = store.FillDataSet("select id, name from sites order by id", "Sites", connectionString, out message);
		DataTable table = ds.Tables["Sites"];
		Assert.Equal(2, table.Rows.Count);
		Assert.Equal("Default Web Site", table.Rows[0]["name"]);
		Assert.Equal("Backup", table.Rows[1]["name"]);
	}

	[Fact]
	public void RejectedStatementThrowsWithTheServersMessage()
	{
		// A rejected statement surfaces as a plain Exception carrying the server's error text.
		Exception ex = Assert.Throws<Exception>(() => new ConfigStore().ExecuteCommand("insert into missing values(1)", connectionString));
		Assert.Contains("no such table: missing", ex.Message);
	}
}
