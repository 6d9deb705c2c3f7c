/*
 * Drives FileUtilities end to end. File dialogs are answered by a WinForms timer. Downloads are
 * served by an HttpListener on a background thread, and uploads go to a pyftpdlib process. Local
 * reads and writes use a temp directory with a random name, created in the constructor. xUnit
 * builds a new instance for each test, so every test gets its own directory. Each call signals
 * failure by returning false and setting error_message, and the tests check both.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Utilities.Tests
{
	/// <summary>
	/// The dialogs are Mono's own, under Xvfb; the web and FTP servers run on 127.0.0.1 for the
	/// length of their test.
	/// </summary>
	public class FileUtilities_Tests
	{
		readonly FileUtilities file_utilities = new FileUtilities();
		readonly string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		public FileUtilities_Tests()
			{
			Directory.CreateDirectory(directory);
			}

		/// <summary>
		/// Answers the next dialog as a user would: types file_name into the focused name box and
		/// presses its accept button, or presses Cancel when file_name is null.
		/// </summary>
		static System.Windows.Forms.Timer answer_dialog(string file_name)
			{
			// A WinForms timer ticks on the thread's message loop, so it fires while the modal
			// dialog is pumping messages. It is returned so the caller can dispose of it.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

			timer.Interval = 200;
			timer.Tick += (sender, e) =>
				{
				foreach (Form dialog in Application.OpenForms)
					{
					// Only the first open form is answered, and the timer is stopped first so that
					// form is answered once. When no form is open yet, the tick does nothing and
					// the timer retries 200 ms later.
					timer.Stop();
					if (file_name == null)
						dialog.CancelButton.PerformClick();
					else
						{
						// The focused control is taken to be the name box, so typing the full path
						// there and accepting hands that path back.
						dialog.ActiveControl.Text = file_name;
						dialog.AcceptButton.PerformClick();
						}
					return;
					}
				};
			timer.Start();
			return timer;
			}

		static int free_port()
			{
			// Binding to port 0 lets the system pick a free loopback port. The listener is then
			// stopped so the server under test can bind that port.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
			}

		[Fact]
		public void get_save_filename_returns_the_name_given_and_refuses_cancel()
			{
			string wanted = Path.Combine(directory, "cards.dat");
			string save_filename = string.Empty;
			string error_message = string.Empty;

			// The using block disposes of the timer once the call returns, so a leftover tick
			// cannot answer the next dialog.
			using (answer_dialog(wanted))
				Assert.True(file_utilities.get_save_filename(Constants.DEFAULT_FILENAME, directory, Constants.DEFAULT_FILENAME, "dat", Constants.DEFAULT_GENERATE_FILTER, Constants.DEFAULT_FILTER_INDEX, "Save cards", ref save_filename, ref error_message), error_message);
			Assert.Equal(wanted, save_filename);

			using (answer_dialog(null))
				Assert.False(file_utilities.get_save_filename(Constants.DEFAULT_FILENAME, directory, Constants.DEFAULT_FILENAME, "dat", Constants.DEFAULT_GENERATE_FILTER, Constants.DEFAULT_FILTER_INDEX, "Save cards", ref save_filename, ref error_message));
			Assert.Equal("Filename not supplied", error_message);
			// Cancelling clears the returned name instead of keeping the earlier path.
			Assert.Empty(save_filename);
			}

		[Fact]
		public void open_filename_retrieved_returns_the_file_picked_and_refuses_cancel()
			{
			string wanted = Path.Combine(directory, Constants.DEFAULT_CSV_FILENAME);
			string open_filename = string.Empty;
			string error_message = string.Empty;

			// The file is created so the path picked in the dialog names a real file.
			File.WriteAllText(wanted, "star\r\n");
			using (answer_dialog(wanted))
				Assert.True(file_utilities.open_filename_retrieved(string.Empty, directory, Constants.DEFAULT_CSV_FILTER, Constants.DEFAULT_FILTER_INDEX, ref open_filename, ref error_message), error_message);
			Assert.Equal(wanted, open_filename);

			using (answer_dialog(null))
				Assert.False(file_utilities.open_filename_retrieved(string.Empty, directory, Constants.DEFAULT_CSV_FILTER, Constants.DEFAULT_FILTER_INDEX, ref open_filename, ref error_message));
			Assert.Equal("Filename not supplied", error_message);
			}

		[Fact]
		public void retrieve_text_from_web_downloads_the_text_and_fails_where_nothing_answers()
			{
			string url = string.Format("http://127.0.0.1:{0}/stars.csv", free_port());
			string text = string.Empty;
			string error_message = string.Empty;

			using (HttpListener listener = new HttpListener())
				{
				// Removing the file name from the URL leaves the trailing slash that an
				// HttpListener prefix needs.
				listener.Prefixes.Add(url.Replace("stars.csv", string.Empty));
				listener.Start();
				Thread server = new Thread(() =>
					{
					HttpListenerContext context = listener.GetContext();
					// Any other request path gets a different body, so a wrong path shows up in
					// the text comparison.
					byte[] body = Encoding.ASCII.GetBytes(context.Request.Url.AbsolutePath == "/stars.csv" ? "1,2,3\r\n" : "wrong path");
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
					});
				server.Start();
				Assert.True(file_utilities.retrieve_text_from_web(url, ref text, ref error_message), error_message);
				// The server thread handles exactly one request, and joining it before the
				// listener is disposed makes sure the response was sent.
				server.Join();
				}
			Assert.Equal("1,2,3\r\n", text);

			// Once the listener is disposed nothing answers on that port, so the same download
			// fails with a message.
			Assert.False(file_utilities.retrieve_text_from_web(url, ref text, ref error_message));
			Assert.NotEmpty(error_message);
			}

		[Fact]
		public void write_text_to_website_uploads_by_FTP_and_fails_on_a_wrong_password()
			{
			int port = free_port();
			string url = string.Format("ftp://127.0.0.1:{0}/cards.txt", port);
			string error_message = string.Empty;
			// Serves the test directory with write access for one user, so the uploaded file can
			// be read straight from disk.
			ProcessStartInfo start = new ProcessStartInfo("/usr/bin/python3", string.Format("-m pyftpdlib -i 127.0.0.1 -p {0} -w -d \"{1}\" -u bingo -P secret", port, directory));

			start.UseShellExecute = false;
			using (Process server = Process.Start(start))
				{
				try
					{
					// Polls for up to about 100 tries, 100 ms apart, until the server accepts a
					// connection. The filter lets the SocketException escape after the last try,
					// which fails the test.
					for (int tries = 0; ; tries++)
						try
							{
							using (new TcpClient("127.0.0.1", port))
								break;
							}
						catch (SocketException) when (tries < 100)
							{
							Thread.Sleep(100);
							}

					Assert.True(file_utilities.write_text_to_website(url, "B1 I16\r\n", "bingo", "secret", ref error_message), error_message);
					Assert.Equal("B1 I16\r\n", File.ReadAllText(Path.Combine(directory, "cards.txt")));

					Assert.False(file_utilities.write_text_to_website(url, "lost", "bingo", "wrong", ref error_message));
					// 530 is the FTP reply for a failed login, and the file on disk keeps its
					// earlier content.
					Assert.Contains("(530)", error_message);
					Assert.Equal("B1 I16\r\n", File.ReadAllText(Path.Combine(directory, "cards.txt")));
					}
				finally
					{
					// Killing the server in finally stops a failed assertion from leaving it
					// running.
					server.Kill();
					}
				}
			}

		[Fact]
		public void retrieve_text_from_local_file_reads_the_file_and_refuses_a_missing_one()
			{
			string path = Path.Combine(directory, "calls.txt");
			string text = string.Empty;
			string error_message = string.Empty;

			File.WriteAllText(path, "B1\r\nN31\r\n");
			Assert.True(file_utilities.retrieve_text_from_local_file(path, ref text, ref error_message), error_message);
			Assert.Equal("B1\r\nN31\r\n", text);

			File.Delete(path);
			Assert.False(file_utilities.retrieve_text_from_local_file(path, ref text, ref error_message));
			// A missing file gives the path followed by " does not exist", and text is cleared.
			Assert.Equal(path + " does not exist", error_message);
			Assert.Empty(text);
			}

		[Fact]
		public void write_text_to_local_file_creates_its_folder_and_a_folder_that_cannot_be_written_is_refused()
			{
			string path = Path.Combine(directory, "new", "calls.txt");
			string missing = Path.Combine(directory, "missing");
			string error_message = string.Empty;

			// The "new" subfolder does not exist yet, so the write must create it.
			Assert.True(file_utilities.write_text_to_local_file("G46\r\n", path, ref error_message), error_message);
			Assert.Equal("G46\r\n", File.ReadAllText(path));
			// Given a file path, directory_is_writable judges the folder that contains the file.
			Assert.True(file_utilities.directory_is_writable(path));

			// For a missing folder the check returns false when the second argument is false and
			// throws an IOException when it is true. A file path under that folder, with one
			// argument, also returns false.
			Assert.False(file_utilities.directory_is_writable(missing, false));
			Assert.False(file_utilities.directory_is_writable(Path.Combine(missing, "calls.txt")));
			Assert.ThrowsAny<IOException>(() => file_utilities.directory_is_writable(missing, true));
			}
		}
	}
