/*
 * Builds a temporary SQLite database with four AsiTra2 rows, the last null in every column but its
 * id. The tests then drive the gx0090 command through ProcedureTests.Example and check the ids it
 * lists and the count line that ends the output. The static constructor must put the database path
 * in the environment before any test runs, because the context reads it when data stores load.
 */
using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using Xunit;

public class Gx0090Tests
{
	static Gx0090Tests()
	{
		string file = Path.GetTempFileName();
		using ( SqliteConnection connection = new SqliteConnection("Data Source=" + file) )
		{
			connection.Open();
			new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AsiTra2.sql")) +
				"INSERT INTO AsiTra2 VALUES (1, 10, 1, 'ADM01', 100, 250.50, '2024-01-15', 'Curso Excel', 12.50), " +
				"(2, 10, 2, 'VEN02', 200, 1200, '2024-03-01', 'Ingles', NULL), (3, 11, 1, 'ADM02', 100, 80, '2024-05-20', NULL, 4), " +
				"(4, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL)", connection).ExecuteNonQuery();
		}
		Environment.SetEnvironmentVariable("GX_CONNECTION_DEFAULT_DB", file);
	}

	static string[] Prompt( params string[] args )
	{
		// Lines are trimmed because a row whose last column is null ends in a separator followed
		// by a trailing space.
		return ProcedureTests.Example(new[] { "gx0090" }.Concat(args).ToArray()).Split('\n').Select(line => line.Trim()).ToArray();
	}

	static void AssertIds( string ids, long count, string[] lines )
	{
		// Every line but the last is a row, and a row's id is the text before its first separator.
		Assert.Equal(ids, string.Join(",", lines.Take(lines.Length - 1).Select(line => line.Split('|')[0].Trim())));
		Assert.Equal("count: " + count, lines.Last());
	}

	[Theory]
	[InlineData("2", "", "", "", "", "", "", "2,3,4")]
	[InlineData("", "11", "", "", "", "", "", "3")]
	[InlineData("", "", "2", "", "", "", "", "2")]
	[InlineData("", "", "", "ADM  ", "", "", "", "1,3")]
	[InlineData("", "", "", "", "200", "", "", "2")]
	[InlineData("", "", "", "", "", "100.5", "", "1,2")]
	[InlineData("", "", "", "", "", "", "2024-03-01", "2,3")]
	[InlineData("1", "10", "1", "ADM", "100", "100", "2024-01-01", "1")]
	public void FiltersListAndCountTheRowsFromTheirValuesOnInAT2IdOrder( string id, string asiId, string asiLin, string ccId, string funId, string importe, string fechaRef, string ids )
	{
		// The expected count is the number of listed ids, because paging from 1 with To 0 shows
		// every match.
		AssertIds(ids, ids.Split(',').Length, Prompt(id, asiId, asiLin, ccId, funId, importe, fechaRef, "1", "0"));
	}

	[Fact]
	public void NoFilterListsEveryRowWithNullColumnsShownEmpty()
	{
		Assert.Equal(new[] {
			"1 | 10 | 1 | ADM01 | 100 | 250.5 | 2024-01-15 | Curso Excel | 12.5",
			"2 | 10 | 2 | VEN02 | 200 | 1200 | 2024-03-01 | Ingles |",
			"3 | 11 | 1 | ADM02 | 100 | 80 | 2024-05-20 |  | 4",
			"4 |  |  |  |  |  |  |  |",
			"count: 4" }, Prompt("", "", "", "", "", "", "", "1", "0"));
	}

	[Theory]
	[InlineData("2", "3", "2,3")]
	[InlineData("3", "1", "3,4")]
	public void PagingListsRowsFromToOrToTheEndWhenToIsBelowFrom( string from, string to, string ids )
	{
		// The count stays 4 on any page, because cursor 1 runs without the paging values.
		AssertIds(ids, 4, Prompt("", "", "", "", "", "", "", from, to));
	}
}
