using System;
using System.Data;
using Utilities;

namespace Example
{
	/// <summary>
	/// Reads the CSV file named on the command line into a DataTable and writes it back to
	/// standard output as CSV.
	/// </summary>
	public class Program
	{
		public static int Main(string[] args)
			{
			CSVToFromDataTable csv = new CSVToFromDataTable();
			CSVToFromDataTable.Ending ending = CSVToFromDataTable.Ending.NOT_SPECIFIED;
			DataTable data_table = null;
			string csv_buffer = string.Empty;
			string error_message = string.Empty;
			string path = (args.Length > 0) ? args[0] : string.Empty;

			if ((!csv.local_CSV_file_to_data_table(path, ref data_table, ref ending, ref error_message)) ||
				(!csv.data_table_to_CSV_buffer(data_table, ref csv_buffer, ref error_message)))
				{
				Console.Error.WriteLine(error_message);
				return 1;
				}

			Console.Write(csv_buffer);
			return 0;
			}
		}
	}
