/*
 * Exercises CSVToFromDataTable in both directions. Buffers and temporary files are parsed into
 * DataTables through the read helper, and parsed tables are written back out and compared with the
 * input text. The detected line ending comes back through the ref ending argument, so each test
 * can check it. Failing cases assert on the text left in error_message. Several tests reuse one
 * instance across calls, so a property set on it, such as Strict_Rendering, carries into the later
 * calls.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace Utilities.Tests
{
	public class CSVToFromDataTable_Tests
	{
		/// <summary>
		/// Two records under a header. The first has a quoted field holding the delimiter and a
		/// quoted field holding doubled qualifiers. The second has a quoted field that spans a
		/// CRLF. A parser that split on line endings before honouring quotes would therefore see
		/// three records instead of two.
		/// </summary>
		const string CSV = "name,note\r\n\"a,b\",\"say \"\"hi\"\"\"\r\nc,\"two\r\nlines\"\r\n";

		/// <summary>
		/// Fails the test with the parser's own message when parsing is refused, so callers only
		/// deal with the table and the detected ending.
		/// </summary>
		static DataTable read(CSVToFromDataTable csv, string buffer, ref CSVToFromDataTable.Ending ending)
			{
			DataTable data_table = null;
			string error_message = string.Empty;

			Assert.True(csv.CSV_buffer_to_data_table(buffer, ref data_table, ref ending, ref error_message), error_message);
			return data_table;
			}

		[Fact]
		public void reads_a_buffer_with_header_quoted_fields_and_embedded_line_breaks()
			{
			CSVToFromDataTable.Ending ending = CSVToFromDataTable.Ending.NOT_SPECIFIED;
			DataTable data_table = read(new CSVToFromDataTable(), CSV, ref ending);

			Assert.Equal(CSVToFromDataTable.Ending.CRLF, ending);
			Assert.Equal("name", data_table.Columns[0].ColumnName);
			Assert.Equal("note", data_table.Columns[1].ColumnName);
			Assert.Equal(2, data_table.Rows.Count);
			Assert.Equal("a,b", data_table.Rows[0][0]);
			Assert.Equal("say \"hi\"", data_table.Rows[0][1]);
			Assert.Equal("c", data_table.Rows[1][0]);
			Assert.Equal("two\r\nlines", data_table.Rows[1][1]);
			}

		[Theory]
		[InlineData("\n", CSVToFromDataTable.Ending.LF_ONLY)]
		[InlineData("\r", CSVToFromDataTable.Ending.CR_ONLY)]
		[InlineData("\n\r", CSVToFromDataTable.Ending.LFCR)]
		public void detects_the_line_ending_and_splits_records_on_it(string line_ending, CSVToFromDataTable.Ending expected)
			{
			CSVToFromDataTable.Ending ending = CSVToFromDataTable.Ending.NOT_SPECIFIED;
			// The Replace also changes the CRLF inside the quoted field, so the expected value is
			// built from the same line_ending; with "\n\r" the field becomes "two\n\rlines".
			DataTable data_table = read(new CSVToFromDataTable(), CSV.Replace("\r\n", line_ending), ref ending);

			Assert.Equal(expected, ending);
			Assert.Equal(2, data_table.Rows.Count);
			Assert.Equal("c", data_table.Rows[1][0]);
			Assert.Equal("two" + line_ending + "lines", data_table.Rows[1][1]);
			}

		[Fact]
		public void reads_without_header_with_another_delimiter_and_qualifier()
			{
			CSVToFromDataTable.Ending ending = CSVToFromDataTable.Ending.NOT_SPECIFIED;
			// The second argument is false, so the columns get generated names and the first
			// record is read as data. The single-quote qualifier lets 'x;y' hold the semicolon
			// delimiter.
			DataTable data_table = read(new CSVToFromDataTable(';', false, '\'', "\n", true), "'x;y';1\nz;2\n", ref ending);

			Assert.Equal("Column_0", data_table.Columns[0].ColumnName);
			Assert.Equal("Column_1", data_table.Columns[1].ColumnName);
			Assert.Equal(2, data_table.Rows.Count);
			Assert.Equal("x;y", data_table.Rows[0][0]);
			Assert.Equal("2", data_table.Rows[1][1]);
			}

		[Fact]
		public void keeps_the_last_record_without_a_line_ending_in_a_buffer_and_a_file()
			{
			CSVToFromDataTable csv = new CSVToFromDataTable();
			CSVToFromDataTable.Ending ending = CSVToFromDataTable.Ending.NOT_SPECIFIED;
			// The final record has no trailing CRLF and its last field is quoted. The parser must
			// still emit that pending record at the end of the buffer and strip the quotes,
			// leaving "6".
			DataTable data_table = read(csv, "a,b,c\r\n1,2,3\r\n4,5,\"6\"", ref ending);
			string path = Path.GetTempFileName();
			string error_message = string.Empty;

			Assert.Equal(2, data_table.Rows.Count);
			Assert.Equal(new object[] { "4", "5", "6" }, data_table.Rows[1].ItemArray);

			// The same end-of-input case is checked through the file route, this time with LF
			// endings and an unquoted last field; data_table is replaced through ref.
			File.WriteAllText(path, "a,b,c\n1,2,3\n4,5,6");
			Assert.True(csv.local_CSV_file_to_data_table(path, ref data_table, ref ending, ref error_message), error_message);
			File.Delete(path);
			Assert.Equal(2, data_table.Rows.Count);
			Assert.Equal(new object[] { "4", "5", "6" }, data_table.Rows[1].ItemArray);
			}

		[Fact]
		public void refuses_a_buffer_without_line_ending_and_a_row_with_another_field_count()
			{
			CSVToFromDataTable csv = new CSVToFromDataTable();
			CSVToFromDataTable.Ending ending = CSVToFromDataTable.Ending.NOT_SPECIFIED;
			DataTable data_table = null;
			string error_message = string.Empty;

			// A buffer with no line ending at all gives nothing to detect, so the call fails and
			// ending stays NOT_SPECIFIED.
			Assert.False(csv.CSV_buffer_to_data_table("a,b,c", ref data_table, ref ending, ref error_message));
			Assert.Contains("Cannot determine buffer line ending", error_message);
			Assert.Equal(CSVToFromDataTable.Ending.NOT_SPECIFIED, ending);

			// With strict rendering, a three-field row under a two-column header is refused.
			// data_table stays null rather than holding a partial table.
			Assert.False(csv.CSV_buffer_to_data_table("a,b\r\n1,2,3\r\n", ref data_table, ref ending, ref error_message));
			Assert.Contains("Number of fields differs", error_message);
			Assert.Null(data_table);

			// With Strict_Rendering off, the same instance accepts a short row. Only success is
			// asserted, not how the missing field is filled.
			csv.Strict_Rendering = false;
			Assert.True(csv.CSV_buffer_to_data_table("a,b\r\n1\r\n", ref data_table, ref ending, ref error_message), error_message);
			}

		[Fact]
		public void setters_refuse_a_qualifier_equal_to_the_field_delimiter()
			{
			CSVToFromDataTable csv = new CSVToFromDataTable();

			// Each setter checks the new value against the other character. Setting the delimiter
			// to the default qualifier, or the qualifier to the default delimiter, throws, and the
			// constructor applies the same check.
			Assert.Throws<ArgumentOutOfRangeException>(() => csv.Field_Delimiter = '"');
			Assert.Throws<ArgumentOutOfRangeException>(() => csv.Text_Qualifier = ',');
			Assert.Throws<ArgumentOutOfRangeException>(() => new CSVToFromDataTable(';', true, ';', "\r\n", true));
			}

		[Fact]
		public void reads_a_file_and_refuses_an_empty_or_missing_path()
			{
			CSVToFromDataTable csv = new CSVToFromDataTable();
			CSVToFromDataTable.Ending ending = CSVToFromDataTable.Ending.NOT_SPECIFIED;
			DataTable data_table = null;
			string error_message = string.Empty;
			string path = Path.GetTempFileName();

			File.WriteAllText(path, CSV);
			Assert.True(csv.local_CSV_file_to_data_table(path, ref data_table, ref ending, ref error_message), error_message);
			File.Delete(path);
			Assert.Equal(CSVToFromDataTable.Ending.CRLF, ending);
			Assert.Equal("say \"hi\"", data_table.Rows[0][1]);
			Assert.Equal("two\r\nlines", data_table.Rows[1][1]);

			Assert.False(csv.local_CSV_file_to_data_table(string.Empty, ref data_table, ref ending, ref error_message));
			Assert.Contains("Path is null or empty", error_message);
			// The file was deleted above, so the same path now fails the existence check and gives
			// a different message from the empty-path case.
			Assert.False(csv.local_CSV_file_to_data_table(path, ref data_table, ref ending, ref error_message));
			Assert.Contains("Path does not exist", error_message);
			}

		[Fact]
		public void writes_a_table_as_CSV_quoting_where_needed_with_each_line_ending()
			{
			CSVToFromDataTable csv = new CSVToFromDataTable();
			CSVToFromDataTable.Ending ending = CSVToFromDataTable.Ending.NOT_SPECIFIED;
			DataTable data_table = read(csv, CSV, ref ending);
			string csv_buffer = string.Empty;
			string error_message = string.Empty;

			// With the default CRLF the output equals the input exactly. This shows that only
			// fields holding the delimiter, the qualifier or a line break are quoted, and that
			// embedded qualifiers are doubled.
			Assert.True(csv.data_table_to_CSV_buffer(data_table, ref csv_buffer, ref error_message), error_message);
			Assert.Equal(CSV, csv_buffer);

			Assert.True(csv.data_table_to_excel_buffer(data_table, ref csv_buffer, ref error_message), error_message);
			// The Excel variant ends records with LF but leaves the CRLF inside the quoted field
			// as it is.
			Assert.Equal("name,note\n\"a,b\",\"say \"\"hi\"\"\"\nc,\"two\r\nlines\"\n", csv_buffer);

			Assert.True(csv.data_table_to_CSV_buffer(data_table, CSVToFromDataTable.Ending.CR_ONLY, ref csv_buffer, ref error_message), error_message);
			Assert.StartsWith("name,note\r\"a,b\",", csv_buffer);

			Assert.True(csv.data_table_to_CSV_buffer(data_table, CSVToFromDataTable.Ending.LFCR, ref csv_buffer, ref error_message), error_message);
			// Passing an Ending overrides the line ending for this call only; LFCR writes "\n\r"
			// after every record, the last one included.
			Assert.Equal("name,note\n\r\"a,b\",\"say \"\"hi\"\"\"\n\rc,\"two\r\nlines\"\n\r", csv_buffer);

			Assert.False(csv.data_table_to_CSV_buffer(null, ref csv_buffer, ref error_message));
			Assert.Contains("data_table is null", error_message);
			}
		}
	}
