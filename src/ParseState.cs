/*
 * Mutable cursor shared by the CSV reader loops and process_character. It holds the current and
 * lookahead characters, the field being built, the current record's fields, and quoting and
 * position flags. Each parse starts from a new instance.
 */
using System.Collections.Generic;
using System.Text;

namespace Utilities
{
	public class ParseState		// 12/13/19
	{
		public bool				advance;
		public char				ch;
		public StringBuilder	field;
		public List<string>		fields;
		public bool				first_ch;
		public bool				first_row;
		public char				next_ch;
		public bool				quoted_field;

		private void initialize_members()
			{
			advance =		false;
			ch =			CSVToFromDataTable.STX;
			field =			new StringBuilder();
			fields =		new List<string>();
			first_ch =		true;
			first_row =		true;
			next_ch =		CSVToFromDataTable.ETX;
			quoted_field =	false;
			}

		public ParseState()
			{
			initialize_members();
			}
		}
	}
