/*
 * Points SHLWAPI_ASSOCIATIONS at a temporary table of extension and executable pairs.
 * PDF_reader_installed must return the .pdf entry and throw InvalidOperationException when the
 * table has none. The finally block clears the variable and deletes the file whatever the outcome.
 */
using System;
using System.IO;
using Xunit;

namespace Utilities.Tests
{
	public class PDF_Reader_Installed_Tests
	{
		/// <summary>
		/// The association table of the Shlwapi stand-in (stubs/Shlwapi), named by
		/// SHLWAPI_ASSOCIATIONS.
		/// </summary>
		[Fact]
		public void finds_the_program_that_opens_pdf_files_and_throws_without_one()
			{
			string table = Path.GetTempFileName();

			Environment.SetEnvironmentVariable("SHLWAPI_ASSOCIATIONS", table);
			try
				{
				File.WriteAllText(table, "# extension executable\n.txt /usr/bin/less\n.pdf /usr/bin/evince\n");
				Assert.Equal("/usr/bin/evince", PDF_Reader_Installed.PDF_reader_installed());

				File.WriteAllText(table, "# extension executable\n.txt /usr/bin/less\n");
				Assert.Throws<InvalidOperationException>(() => PDF_Reader_Installed.PDF_reader_installed());
				}
			finally
				{
				Environment.SetEnvironmentVariable("SHLWAPI_ASSOCIATIONS", null);
				File.Delete(table);
				}
			}
		}
	}
