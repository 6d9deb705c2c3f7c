using System;
using System.IO;
using System.Windows.Forms;
using System.Net; // Download
using System.Text; // Encoding

namespace Utilities
{
	/// <summary>
	/// Dialog, web, FTP and text file helpers. Each reports failure through its return value and
	/// error_message instead of throwing, except directory_is_writable when asked to throw.
	/// </summary>
	public class FileUtilities
	{
		public bool get_save_filename(string default_filename,
		                              string initial_directory,
		                              string filename,
		                              string extention,
		                              string filter,
		                              int filter_index,
		                              string title,
		                              ref string save_filename,
		                              ref string error_message) {
			bool success = false;
			error_message = string.Empty;
			save_filename = string.Empty;
			try {
				using (SaveFileDialog sav = new SaveFileDialog()) {
					// DefaultExt is not appended because AddExtension is false, so the name is
					// used exactly as typed.
					sav.AddExtension       = false;
					sav.CheckPathExists    = true;
					sav.DefaultExt         = extention;
					sav.FileName           = default_filename; // DEFAULT_FILENAME;
					sav.Filter             = filter;           // "dat (*.dat)|*.dat|All (*.*)|*.*"
					sav.FilterIndex        = filter_index;     // 1
					sav.InitialDirectory   = initial_directory;
					// Puts the process working directory back after the dialog, so relative paths
					// elsewhere keep working.
					sav.RestoreDirectory   = true;
					sav.ShowHelp           = false;
					sav.Title              = title;
					sav.ValidateNames      = true;
					if (sav.ShowDialog() == DialogResult.OK) {
						save_filename      = sav.FileName;
						error_message      = string.Empty;
						success            = true;
					}
					else {
						save_filename      = string.Empty;
						// Cancel is reported as failure with this message, the same way as an
						// error.
						error_message      = "Filename not supplied";
						success            = false;
					}
				}
			}
			catch (Exception exc) {
				save_filename          = string.Empty;
				error_message          = exc.Message;
				success                = false;
			}
			return success;
		} // public bool get_save_filename(..., ref string save_filename, ref string error_message)
		
		public bool open_filename_retrieved(string filename,
		                                    string directory,
		                                    string filter,
			int filter_index,
		                                     ref string open_filename,
		                                     ref string error_message) {
			bool success = false;
			error_message = string.Empty;
			open_filename = string.Empty;
			try {
				using (OpenFileDialog ofd = new OpenFileDialog()) {
					// The dialog itself refuses names of files that do not exist, so the returned
					// path named an existing file when picked.
					ofd.CheckFileExists    = true;
					ofd.CheckPathExists    = true;
					ofd.FileName           = filename;
					ofd.Filter             = filter;    // "Card data files (*.dat)|*.dat|All files (*.*)|*.*";
					ofd.FilterIndex        = filter_index; //1;
					ofd.InitialDirectory   = directory;
					ofd.RestoreDirectory   = true;
					ofd.ShowHelp           = false;
					if (ofd.ShowDialog() == DialogResult.OK) {
						open_filename      = ofd.FileName;
						error_message      = string.Empty;
						success            = true;
					}
					else {
						open_filename      = string.Empty;
						error_message      = "Filename not supplied";
						success            = false;
					}
				}
			}
			catch (Exception exc) {
				open_filename          = string.Empty;
				error_message          = exc.Message;
				success                = false;
			}
			return success;
		} // public bool open_filename_retrieved(..., ref string open_filename, ref string error_message)
	
		public bool retrieve_text_from_web(string web_url, ref string text, ref string error_message) {
			bool success = false;
			error_message = string.Empty;
			text = string.Empty;
			try {
				using (WebClient webclient = new WebClient()) {
					byte[] bytes;
					// Bytes are decoded as ASCII, so any byte above 0x7F becomes '?'.
					ASCIIEncoding asci = new ASCIIEncoding();
					bytes = webclient.DownloadData(web_url);
					text = asci.GetString(bytes);
				}
				error_message = string.Empty;
				success = true;
			}
			catch (Exception exc) {
				text = string.Empty;
				error_message = exc.Message;
				success = false;
			}
			return success;
		} // public bool retrieve_text_from_web(string web_url, ref string text, ref string error_message)
	
		/// <summary>
		/// Uploads text to the given FTP url.
		/// </summary>
		/// <param name="url">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="text">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="username">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="password">
		/// A <see cref="System.String"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Boolean"/>
		/// </returns>
		public bool write_text_to_website(string url, string text, string username, string password, ref string error_message)
		{
			bool success = false;
			error_message = string.Empty;
			try
			{
				FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(url);
				ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
				ftpRequest.Credentials = new NetworkCredential(username,password);
				byte[] fileContents = Encoding.UTF8.GetBytes(text);
				// ContentLength is the UTF-8 byte count, not text.Length, which differs for
				// non-ASCII characters.
				ftpRequest.ContentLength = fileContents.Length;
				using (Stream requestStream = ftpRequest.GetRequestStream()) {
					requestStream.Write(fileContents, 0, fileContents.Length);
				}
				// The upload is only confirmed once the response comes back; on success
				// error_message holds the server status rather than staying empty.
				using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
				{
					error_message = string.Format("Upload File Status: {0}", response.StatusDescription);
				}
				success = true;
			}
			catch (Exception exc) {
				error_message = exc.Message;
				success = false;
			}
			return success;
		} // public bool write_text_to_website(string url, string text, string username, string password, ref string error_message)

		/// <summary>
		/// Retrieves all the text in the file.
		/// </summary>
		/// <param name="path">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="text">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="error_message">
		/// A <see cref="System.String"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Boolean"/>
		/// </returns>
		public bool retrieve_text_from_local_file(string path,
		                                          ref string text,
		                                          ref string error_message) {
			bool success = false;
			error_message = string.Empty;
			text = string.Empty;
			try {
				// A missing file fails without raising an exception.
				if (!File.Exists(path)) {
					text = string.Empty;
					error_message = string.Format("{0} does not exist", path);
					success = false;
				}
				else {
					using (StreamReader sr = new StreamReader(path)) {
						text = sr.ReadToEnd();
					}
					error_message = string.Empty;
					success = true;
				}
			}
			catch (Exception exc) {
				text = string.Empty;
				error_message = exc.Message;
				success = false;
			}
			return success;
		} // public bool retrieve_text_from_local_file(string path, ref string text, ref string error_message)


		/// <summary>
		/// This checks to see if you have permission to write
		/// to the expected directory.  Note that the exception
		/// is configurable - you can have it throw the exception
		/// or just assume that is what you wanted to know.
		/// </summary>
		/// <param name="directory"></param>
		/// <param name="throw_if_fails"></param>
		/// <returns></returns>
		public bool directory_is_writable(string directory, bool throw_if_fails)
		{
			bool success = false;
			try
			{
				// Proves write access by making a randomly named one-byte file that DeleteOnClose
				// removes when the using block ends, leaving nothing behind.
				using (FileStream fs = File.Create(
					Path.Combine(
						directory, 
						Path.GetRandomFileName()), 
					1, 
					FileOptions.DeleteOnClose))
				{
				}
				success = true;
			}
			catch
			{
				if (throw_if_fails)
				{
					throw;
				}
				else
				{
					success = false;
				}
			}
			return success;
		} // public bool directory_is_writable(string directory, bool throw_if_fails)


		
		
		public bool directory_is_writable(string filename)
		{
			// A bare filename gives an empty directory, which Path.Combine treats as the current
			// directory.
			string directory = Path.GetDirectoryName(filename);
			return directory_is_writable(directory, false);
		}
		
		public bool write_text_to_local_file(string text, string filename, ref string error_message) {
			string directory = Path.GetDirectoryName(filename);
			bool success = false;
			error_message = string.Empty;
			// The directory must exist before the write test, or the probe file cannot be created; a
			// bare filename is written to the current directory.
			if ((!string.IsNullOrEmpty(directory)) && (!Directory.Exists(directory)))
			{
				try {
					Directory.CreateDirectory(directory);
				}
				catch (Exception cdir) {
					error_message = string.Format(
						"Cannot create {0}{1}{0}{2}",
						Environment.NewLine,
						directory,
						cdir.Message
					);
					success = false;
					return success;
				} // try ... catch...
			}
			if (!directory_is_writable(filename)) {
				error_message = string.Format(
					"You do not have permission to write{0}to the directory {0}{1}",
					Environment.NewLine,
					directory
				);
				success = false;
			} 
			else
			{
				try {
					if (File.Exists(filename)) {
						// Deleted first so the new text fully replaces the old file; if the write
						// then fails, the old content is already gone.
						File.Delete(filename);
					}
					using (StreamWriter sw = new StreamWriter(filename)) {
						sw.Write(text);
						sw.Flush();
					}
					// error_message also holds a message on success, so callers must check the
					// return value.
					error_message = string.Format(
						"Successfully wrote to{0}{1}",
						Environment.NewLine,
						filename
					);
					success = true;
				}
				catch (Exception exc) {
					error_message = string.Format(
						"Failed to write to{0}{1}{0}{2}",
						Environment.NewLine,
						filename,
						exc.Message
					);
					success = false;
				} // try ... catch...
			}
			return success;
		} // public bool write_text_to_local_file(string text, string filename, ref string error_message)
	}
}
