/*
 * Converts between CSV text and a DataTable in both directions, with a configurable field
 * delimiter, text qualifier, record delimiter, header handling and strict field counts. Reading
 * makes two passes over a file or string. The first pass uses determine_line_ending to find the
 * first record break outside quotes, which fixes the line ending. The second pass feeds each
 * character to process_character through a ParseState, ending fields on delimiters and records
 * through process_EOR. process_EOR builds columns from the first record and rows from the rest,
 * and that first record sets fields_count, which later rows are checked against. Writing passes
 * each column name and cell through generate_csv_field, which quotes values holding a break,
 * delimiter or qualifier.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Utilities
{
	public class CSVToFromDataTable		// 06/29/19, 06/30/19
	{
		#region Construction variables

		private char	field_delimiter =	DEFAULT_FIELD_DELIMITER;
		/// <summary>
		/// Number of fields in the first record read. create_header_row sets it, and
		/// create_data_row compares every later record against it when Strict_Rendering is on. The
		/// first record of each new read sets it again.
		/// </summary>
		private int		fields_count =		0;
		private bool	has_header =		DEFAULT_HAS_HEADER;
		/// <summary>
		/// Guards initialize_values so the defaults are applied only once per instance.
		/// </summary>
		private bool	initialized =		false;
		private string	record_delimiter =	DEFAULT_RECORD_DELIMITER;
		private bool	strict_rendering =	DEFAULT_STRICT_RENDERING;
		private char	text_qualifier =	DEFAULT_TEXT_QUALIFIER;

		public char Field_Delimiter
			{
			get
				{
				return field_delimiter;
				}

			set
				{
				// The delimiter characters must stay distinct, so each setter checks only against
				// the values already held. In the five-argument constructor the field delimiter is
				// therefore checked against the default qualifier and record delimiter, because
				// those are assigned after it.
				if ((value == text_qualifier) ||
					(Record_Delimiter.Contains(value.ToString())))
					throw new ArgumentOutOfRangeException("Field_Delimiter", "Supplied value for Field_Delimiter must\nnot equal the Text_Qualifier or be a\nvalue in Record_Delimiter");

				field_delimiter = value;
				}
			}

		public bool Has_Header
			{
			get
				{
				return has_header;
				}

			set
				{
				has_header = value;
				}
			}

		public string Record_Delimiter
			{
			get
				{
				return record_delimiter;
				}

			set
				{
				// Accepted values are one or two characters drawn only from CR and LF: CR LF, LF
				// CR, a lone CR or LF, and also CR CR or LF LF, since the pattern restricts only
				// the character set.
				Match match = Regex.Match(value, RECORD_DELIMITER_PATTERN);

				if ((value.Length < MINIMUM_DELIMITER_LENGTH) ||
					(value.Length > MAXIMUM_DELIMITER_LENGTH))
					throw new ArgumentOutOfRangeException("Record_Delimiter", "Supplied value for Record_Delimiter must\ncontain one or two characters");

				if	(!match.Success)
					throw new ArgumentOutOfRangeException("Record_Delimiter", "Supplied value for Record_Delimiter must\ncontain only <cr> and <lf> characters");

				if ((value.Contains(text_qualifier.ToString())) ||
					(value.Contains(field_delimiter.ToString())))
					throw new ArgumentOutOfRangeException("Record_Delimiter", "Supplied value for Record_Delimiter must\nnot contain the Text_Qualifier or the\nField_Delimiter");

				record_delimiter = value;
				}
			}

		public bool Strict_Rendering
			{
			get
				{
				return strict_rendering;
				}

			set
				{
				strict_rendering = value;
				}
			}

		public char Text_Qualifier
			{
			get
				{
				return text_qualifier;
				}

			set
				{
				if ((value == field_delimiter) ||
					(Record_Delimiter.Contains(value.ToString())))
					throw new ArgumentOutOfRangeException("Text_Qualifier", "Supplied value for Text_Qualifier must\nnot equal the Field_Delimiter or be a\nvalue in Record_Delimiter");

				text_qualifier = value;
				}
			}

		private void initialize_values()
			{
			if (!initialized)
				{
				// The fields are assigned directly, not through the setters, so the cross-checks
				// in those setters do not run during initialization.
				field_delimiter =	DEFAULT_FIELD_DELIMITER;
				Has_Header =		DEFAULT_HAS_HEADER;
				text_qualifier =	DEFAULT_TEXT_QUALIFIER;
				record_delimiter =	DEFAULT_RECORD_DELIMITER;
				Strict_Rendering =	DEFAULT_STRICT_RENDERING;

				initialized = true;
				}
			}

		#endregion Construction variables

		#region Constants etc.

		public const char	CR =											(char)13;
		/// <summary>
		/// STX and ETX are placeholders. ParseState starts with them in ch and next_ch, and the
		/// readers put ETX in next_ch after the last character so the final character still has a
		/// lookahead value.
		/// </summary>
		public const char	ETX =											(char)3;
		/// <summary>
		/// Single LF record delimiter, used when writing with Ending.LF_ONLY through
		/// data_table_to_excel_buffer.
		/// </summary>
		private static   string DEFAULT_EXCEL_RECORD_DELIMITER =			LF.ToString();
		private static   string DEFAULT_RECORD_DELIMITER =					CR.ToString() + LF.ToString();
		private const    char	DEFAULT_FIELD_DELIMITER =					',';		// 1st argument in CSV/Excel lingo
		private const    bool	DEFAULT_HAS_HEADER =						true;
		private const    bool	DEFAULT_STRICT_RENDERING =					true;
		private const    char	DEFAULT_TEXT_QUALIFIER =					'\"';		// 2nd argument in CSV/Excel lingo
		public  const    char	LF =										(char)10;
		private const	 int	MAXIMUM_DELIMITER_LENGTH =					2;
		private const	 int	MINIMUM_DELIMITER_LENGTH =					1;
		public  const    char	NUL =										(char)0;
		private const	 string	COLUMN_HEADER_PREFIX =						"Column_";
		/// <summary>
		/// Anchored, so the whole value must consist of CR and LF characters; the length limits are
		/// checked separately in the setter.
		/// </summary>
		private const	 string	RECORD_DELIMITER_PATTERN =					"^[\r\n]+$";
		public  const    char	STX =										(char)2;

		#endregion Constants etc.

		#region Line_Ending enum

		/// <summary>
		/// NOT_SPECIFIED is also the result when no record break is found outside a quoted field,
		/// and it makes both readers fail. CRLF and LFCR are two-character breaks; CR_ONLY and
		/// LF_ONLY are single characters.
		/// </summary>
		public enum Ending { NOT_SPECIFIED = 0, CRLF = 1, LF_ONLY = 2, CR_ONLY = 3, LFCR = 4 };
		#endregion Line_Ending enum          

		public CSVToFromDataTable()
			{
			initialize_values();
			}

		/// <summary>
		/// Defaults are applied first, then each setter runs in the listed order and validates
		/// against what is set so far. An invalid combination throws ArgumentOutOfRangeException
		/// out of the constructor.
		/// </summary>
		public CSVToFromDataTable(char field_delimiter, bool has_header, char qualifier, string record_delimiter, bool strict_rendering)
			{
			initialize_values();

			Field_Delimiter =	field_delimiter;
			Has_Header =		has_header;
			Text_Qualifier =	qualifier;
			Record_Delimiter =	record_delimiter;
			Strict_Rendering =	strict_rendering;
			}

		/// <summary>
		/// Handles one character of the lookahead pass, tracking quotes as process_character does
		/// but collecting no text. For a CR or LF outside a quoted field it sets found and
		/// classifies the ending from ch and next_ch. CR then LF gives CRLF and sets advance so the
		/// caller skips the LF. A lone CR gives CR_ONLY, LF then CR gives LFCR, and a lone LF gives
		/// LF_ONLY. A break inside quotes is ignored, so a quoted value spanning lines does not
		/// decide the ending.
		/// </summary>
		private void determine_line_ending(ref ParseState state, ref Ending ending, ref bool found)
			{
			state.advance = false;
			found = false;

			if ((state.ch == CR) ||
				(state.ch == LF))
				{
				if (state.quoted_field)
					return;

				found = true;

				if (state.ch == CR)
					{
					if (state.next_ch == LF)
						{
						ending = Ending.CRLF;
						state.advance = true;
						}
					else
						ending = Ending.CR_ONLY;
					}
				else
					{
					if (state.ch == LF)
						{
						if (state.next_ch == CR)
							{
							ending = Ending.LFCR;
							state.advance = true;
							}
						else
							ending = Ending.LF_ONLY;
						}
					}
				}
			else
				{
				// A qualifier at the start of a field opens quoting, and a doubled qualifier
				// inside one is skipped as a single escaped character. A qualifier followed by the
				// field delimiter or a record-delimiter character closes quoting.
				if (state.ch == Text_Qualifier)
					{
					if (state.first_ch)
						state.quoted_field = true;
					else
						if (state.quoted_field)
							{
							if (state.next_ch == Text_Qualifier)
								state.advance = true;
							else
								if (state.next_ch == Field_Delimiter)
									state.quoted_field = false;
								else
									if (Record_Delimiter.Contains(state.next_ch.ToString()))
										state.quoted_field = false;
							}
						else
							{
							/* Abnormal case where a " appears within an unquoted field */
							}

					state.first_ch = false;
					}
				else
					if (state.ch == Field_Delimiter)
						if (state.quoted_field)
							{
							/* A Field_Delimiter within a quoted field path */
							}
						else
							state.first_ch = true;
					else
						state.first_ch = false;
				}
			}

		/// <summary>
		/// Runs determine_line_ending over the string until the first unquoted break and returns
		/// its kind. Text with no unquoted CR or LF, including an empty string, returns
		/// NOT_SPECIFIED. Example: for a,"x&lt;LF&gt;y"&lt;CR&gt;&lt;LF&gt;b the LF inside the
		/// quotes is passed over, and the CR LF after the closing qualifier gives CRLF.
		/// </summary>
		private Ending determine_buffer_line_ending(string buffer)
			{
			Ending ending = Ending.NOT_SPECIFIED;

			/* Determine / verify line ending */
			ParseState state = new ParseState();

			using (StringReader stream = new StringReader(buffer))
				{
				bool at_EOF;
				bool found;

				at_EOF =	stream.Peek() < 0;
				found =		false;

				while ((!at_EOF) && (!found))
					{
					state.ch = (char)stream.Read();

					if (stream.Peek() < 0)
						state.next_ch = ETX;
					else
						state.next_ch = (char)stream.Peek();

					determine_line_ending(ref state, ref ending, ref found);

					if (state.advance)
						stream.Read();

					at_EOF = stream.Peek() < 0;
					}
				}

			return ending;
			}

		/// <summary>
		/// Same scan as determine_buffer_line_ending, with its own StreamReader, so the file is
		/// opened once here and again for parsing.
		/// </summary>
		private Ending determine_file_line_ending(string path)
			{
			Ending ending = Ending.NOT_SPECIFIED;

			/* Determine / verify line ending */
			ParseState state = new ParseState();

			using (StreamReader stream = new StreamReader(path))
				{
				bool at_EOF;
				bool found;

				at_EOF =	stream.Peek() < 0;
				found =		false;

				while ((!at_EOF) && (!found))
					{
					state.ch = (char)stream.Read();

					if (stream.Peek() < 0)
						state.next_ch = ETX;
					else
						state.next_ch = (char)stream.Peek();

					determine_line_ending(ref state, ref ending, ref found);

					if (state.advance)
						stream.Read();

					at_EOF = stream.Peek() < 0;
					}
				}

			return ending;
			}

		/// <summary>
		/// Copies fields into a new row by position. With Strict_Rendering, a count that differs
		/// from the first record throws, and the public readers catch and report it. Without it, a
		/// shorter record leaves the trailing columns at DBNull, while a longer one throws from the
		/// row indexer. AcceptChanges after each add leaves every row in the Unchanged state.
		/// </summary>
		private void create_data_row(List<String> fields, ref DataTable data_table)
			{
			DataRow row = data_table.NewRow();

			int index = 0;

			if (Strict_Rendering)
				if (fields.Count != fields_count)
					throw new ApplicationException("Number of fields differs from the number\nof fields in the first row");

			foreach (string field in fields)
				row[index++] = field;

			data_table.Rows.Add(row);
			data_table.AcceptChanges();
			}

		/// <summary>
		/// With a header, the record's values become string column names, so duplicate names make
		/// Columns.Add throw. Without one, columns are named by position and the record itself is
		/// stored as the first data row. Example: three fields and no header give Column_0,
		/// Column_1 and Column_2.
		/// </summary>
		private void create_header_row(List<String> fields, ref DataTable data_table)
			{
			fields_count = fields.Count;

			if (Has_Header)
				foreach (string field in fields)
					data_table.Columns.Add(field, typeof(string));
			else
				{
				for (int index = 0; index < fields.Count; index++)
					data_table.Columns.Add(String.Format("{0}{1}", COLUMN_HEADER_PREFIX, index.ToString("D")), typeof(string));

				create_data_row(fields, ref data_table);
				}
			}

		/// <summary>
		/// Ends a record by adding the pending field even when it is empty, so a trailing empty
		/// field becomes an empty string, unlike a delimiter-ended empty field, which is stored as
		/// null. Clearing first_row after the row is built means only the first record reaches
		/// create_header_row.
		/// </summary>
		private void process_EOR(ref DataTable data_table, ref ParseState state)
			{
			state.fields.Add(state.field.ToString());
			state.field.Length = 0;

			state.first_ch = true;
			state.quoted_field = false;

			if (state.first_row)
				{
				create_header_row(state.fields, ref data_table);
				}
			else
				create_data_row(state.fields, ref data_table);

			state.fields.Clear();
			state.first_row = false;
			}

		/// <summary>
		/// Handles one character of the main pass, using next_ch for lookahead and setting advance
		/// when the caller must skip that next character. A CR or LF inside quotes becomes part of
		/// the field. Outside quotes, only the break matching the detected ending ends the record.
		/// A CR or LF that does not match, such as a lone CR in CRLF input, is dropped.
		/// </summary>
		private void process_character(ref ParseState state, ref DataTable data_table, Ending ending)
			{
			bool found = false;

			state.advance = false;

			/* <cr> or <lf> */
			if ((state.ch == CR) ||
				(state.ch == LF))
				{
				found = false;

				if (state.quoted_field)
					state.field.Append(state.ch);
				else
					{
					if (state.ch == CR)
						{
						if (ending == Ending.CR_ONLY)
							found = true;
						else
							if (ending == Ending.CRLF)
								if (state.next_ch == LF)
									{
									state.advance = true;
									found = true;
									}
						}
					else
						{
						if (state.ch == LF)
							{
							if (ending == Ending.LF_ONLY)
								found = true;
							else
								if (ending == Ending.LFCR)
									if (state.next_ch == CR)
										{
										state.advance = true;
										found = true;
										}
							}
						}
					}

				if (found)
					{
					found = false;
					process_EOR(ref data_table, ref state);
					}
				}
			else
				{
				// Example with the defaults: x,"a,""b""",y then CR LF yields x, then a,"b", then
				// y. The opening qualifier is not kept, each doubled qualifier appends one and
				// skips the next, and the last qualifier closes the field because a delimiter
				// follows. A qualifier in the middle of an unquoted field is kept as text.
				if (state.ch == Text_Qualifier)
					{
					if (state.first_ch)
						state.quoted_field = true;
					else
						if (state.quoted_field)
							{
							if (state.next_ch == Text_Qualifier)
								{
								state.field.Append(state.ch);
								state.advance = true;
								}
							else
								if (state.next_ch == Field_Delimiter)
									state.quoted_field = false;
								else
									if (Record_Delimiter.Contains(state.next_ch.ToString()))
										state.quoted_field = false;
							}
						else
							state.field.Append(state.ch);
					/* Abnormal case where a " appears within an unquoted field */

					state.first_ch = false;
					}
				else
					if (state.ch == Field_Delimiter)
						if (state.quoted_field)
							state.field.Append(state.ch);
						else
							{
							// An empty unquoted field, such as the middle one in a,,b, is stored
							// as null rather than as an empty string.
							if (state.field.Length > 0)
								state.fields.Add(state.field.ToString());
							else
								state.fields.Add(null);
							state.field.Length = 0;

							state.first_ch = true;
							}
					else
						{
						state.field.Append(state.ch);
						state.first_ch = false;
						}
				}
			}

		/// <param name="path">Path: path to local file</param>
		/// <param name="data_table">Resulting DataTable</param>
		/// <param name="ending">Line ending found in the file</param>
		/// <param name="error_message">Error message</param>
		/// <remarks>
		///	Open a file and read a DataTable from it.
		/// 
		/// Validate / determine the buffer line style.
		/// 
		///		CRLF - 0d 0a
		///		CR	 - 0d
		///		LF	 - 0a
		///		LFCR - 0a 0d
		///	
		/// If the buffer line ending is CRLF, pass through and treat 0d 0a as a line end in process_character
		/// </remarks>

		public bool local_CSV_file_to_data_table(string path, ref DataTable data_table, ref Ending ending, ref string error_message)
			{
			// The out values are cleared first, so a failure leaves data_table null and a message
			// in error_message. Errors raised while parsing are caught and reported through
			// error_message instead of being thrown.
			bool success = false;

			data_table =					null;
			ending =						Ending.NOT_SPECIFIED;
			error_message =					String.Empty;

			if (String.IsNullOrEmpty(path))
				{
				error_message = "In local_CSV_file_to_data_table\nPath is null or empty";
				return false;
				}

			if (!File.Exists(path))
				{
				error_message = "In local_CSV_file_to_data_table\nPath does not exist";
				return false;
				}

			/* Determine / verify line ending */
			ending = determine_file_line_ending(path);
			// A file with no unquoted line break, even one holding a single complete record, is
			// rejected here.
			if (ending == Ending.NOT_SPECIFIED)
				{
				error_message = "In local_CSV_file_to_data_table\nCannot determine buffer line ending";
				return false;
				}

			/* Process the data */
			try
				{
				ParseState state = new ParseState();

				data_table =	new DataTable();

				using (StreamReader stream = new StreamReader(path))
					while (stream.Peek() >= 0)
						{
						state.ch = (char)stream.Read();

						if (stream.Peek() < 0)
							state.next_ch = ETX;
						else
							state.next_ch = (char)stream.Peek();

						process_character(ref state, ref data_table, ending);

						// When process_character used the lookahead, this discards it. The
						// lookahead is the second character of a CRLF or LFCR break, or the second
						// of a doubled qualifier.
						if (state.advance)
							{
							state.advance = false;
							stream.Read();
							}
						}

				// A last record with no line ending after it still ends at the end of the input.
				if ((state.fields.Count > 0) || (state.field.Length > 0))
					process_EOR(ref data_table, ref state);

				error_message =	String.Empty;
				success =		true;
				}
			catch (Exception ex)
				{
				data_table =	null;
				error_message =	ex.Message;
				success =		false;
				}

			return success;
			}

		/// <param name="csv_buffer">CSV text buffer</param>
		/// <param name="data_table">Resulting DataTable</param>
		/// <param name="ending">Line ending found in the buffer</param>
		/// <param name="error_message">Error message</param>
		/// <remarks>
		///	Read a DataTable from a CSV text buffer.
		/// 
		/// Validate / determine the buffer line style.
		/// 
		///		CRLF - 0d 0a
		///		CR	 - 0d
		///		LF	 - 0a
		///		LFCR - 0a 0d
		///	
		/// If the buffer line ending is CRLF, pass through and treat 0d 0a as a line end in process_character
		/// </remarks>

		public bool CSV_buffer_to_data_table(string csv_buffer, ref DataTable data_table, ref Ending ending, ref string error_message)
			{
			// Same two-pass flow as local_CSV_file_to_data_table, over an in-memory string: it is
			// read once to find the ending and again to parse.
			bool success =				false;

			data_table =				null;
			ending =					Ending.NOT_SPECIFIED;
			error_message =				String.Empty;

			/* Determine / verify line ending */
			ending = determine_buffer_line_ending(csv_buffer);
			if (ending == Ending.NOT_SPECIFIED)
				{
				error_message = "In CSV_buffer_to_data_table\nCannot determine buffer line ending";
				return false;
				}

			/* Process the data */
			try
				{
				ParseState state = new ParseState();

				data_table =	new DataTable();

				using (StringReader stream = new StringReader(csv_buffer))
					while (stream.Peek() >= 0)
						{
						state.ch = (char)stream.Read();

						if (stream.Peek() < 0)
							state.next_ch = ETX;
						else
							state.next_ch = (char)stream.Peek();

						process_character(ref state, ref data_table, ending);

						if (state.advance)
							{
							state.advance = false;
							stream.Read();
							}
						}

				// A last record with no line ending after it still ends at the end of the input.
				if ((state.fields.Count > 0) || (state.field.Length > 0))
					process_EOR(ref data_table, ref state);

				error_message =	String.Empty;
				success =		true;
				}
			catch (Exception ex)
				{
				data_table =	null;
				error_message =	ex.Message;
				success =		false;
				}

			return success;
			}

		/// <summary>
		/// Appends one field plus a trailing field delimiter, which the caller trims after the last
		/// column. Every qualifier is doubled, and the value is wrapped in qualifiers when it holds
		/// any terminal character. The qualifier is itself a terminal, so a value containing one is
		/// always wrapped. Example: say "hi" becomes "say ""hi""", and a null value writes only the
		/// delimiter.
		/// </summary>
		private void generate_csv_field(string field, HashSet<char> terminals, ref StringBuilder sb)
			{
			StringBuilder temp = new StringBuilder();

			if (field != null)
				{
				bool needs_qualifiers = false;

				foreach (char ch in field)
					{
					temp.Append(ch);
					if (terminals.Contains(ch))
						needs_qualifiers = true;

					if (ch == Text_Qualifier)
						temp.Append(Text_Qualifier);
					}

				if (needs_qualifiers)
					{
					temp.Append(Text_Qualifier);
					temp.Insert(0, Text_Qualifier);
					}

				sb.Append(temp);
				}

			sb.Append(Field_Delimiter);
			}

		/// <summary>
		/// Writes an optional header line of column names, then one line per row, each ending with
		/// the record delimiter, the last included. Cell text comes from ToString, so DBNull cells
		/// become empty unquoted fields.
		/// </summary>
		public bool data_table_to_CSV_buffer(DataTable data_table, Ending line_ending, ref string csv_buffer, ref string error_message)
			{
			StringBuilder temp = new StringBuilder();
			bool success =		false;

			// Characters that force quoting. The break character the chosen ending does not use is
			// removed below, so under LF_ONLY a CR inside a value is written unquoted.
			HashSet<char> terminals = new HashSet<char> { CR, LF, Text_Qualifier, Field_Delimiter };

			if (data_table == null)
				{
				error_message = "In data_table_to_CSV_buffer\ndata_table is null";
				return false;
				}

			csv_buffer =	String.Empty;
			error_message =	String.Empty;

			// The chosen ending is stored in Record_Delimiter on this instance and remains there
			// after the call. Later reads through the same instance test closing qualifiers
			// against it.
			switch (line_ending)
				{
				case Ending.CR_ONLY:
					Record_Delimiter = CR.ToString();
					terminals.Remove(LF);
					break;
				case Ending.LF_ONLY:
					Record_Delimiter = DEFAULT_EXCEL_RECORD_DELIMITER;
					terminals.Remove(CR);
					break;
				case Ending.LFCR:
					Record_Delimiter = String.Format("{0}{1}", LF, CR);
					break;

				case Ending.CRLF:
				case Ending.NOT_SPECIFIED:
				default:
					Record_Delimiter = DEFAULT_RECORD_DELIMITER;
					break;
				}

			try
				{
				if (Has_Header)
					{
					foreach (DataColumn column in data_table.Columns)
						generate_csv_field(column.ColumnName, terminals, ref temp);
					// Drops the field delimiter appended after the last column before the line is
					// ended.
					temp.Length -= 1;
					temp.Append(Record_Delimiter);
					}

				foreach (DataRow row in data_table.Rows)
					{
					for (int index = 0; index < data_table.Columns.Count; index++)
						generate_csv_field(row[index].ToString(), terminals, ref temp);

					temp.Length -= 1;
					temp.Append(Record_Delimiter);
					}

				csv_buffer =		temp.ToString();
				error_message =		String.Empty;
				success =			true;
				}
			catch (Exception ex)
				{
				csv_buffer =		String.Empty;
				error_message =		ex.Message;
				success =			false;
				}

			return success;
			}

		/// <summary>
		/// Writes with CR LF after each record.
		/// </summary>
		public bool data_table_to_CSV_buffer(DataTable data_table, ref string csv_buffer, ref string error_message)
			{
			return data_table_to_CSV_buffer(data_table, Ending.CRLF, ref csv_buffer, ref error_message);
			}

		/// <summary>
		/// Writes with a single LF after each record, the delimiter held in
		/// DEFAULT_EXCEL_RECORD_DELIMITER.
		/// </summary>
		public bool data_table_to_excel_buffer(DataTable data_table, ref string csv_buffer, ref string error_message)
			{
			return data_table_to_CSV_buffer(data_table, Ending.LF_ONLY, ref csv_buffer, ref error_message);
			}
		}
	}
