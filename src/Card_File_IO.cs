using System;
using System.Linq;
using System.IO;

namespace Utilities
{
	/// <summary>
	/// Wraps one FileStream shared by every method; each call seeks first, so callers need not
	/// track the position. Most methods return false or -1 and leave error_message set instead of
	/// throwing.
	/// </summary>
	public class Card_File_IO
	{
		/// <summary>
		/// Creates a new file for reading and writing.
		/// stream refers to the instance of the fileStream object created from path if successful. 
		/// </summary>
		/// <param name="path">
		/// A <see cref="System.String"/>
		/// </param>
		public bool create_file(string path, ref string error_message) {
			bool success = false;
			error_message = string.Empty;
			try {
				// A stream already held is released first, so its handle does not stay open.
				Dispose(ref error_message);
				// CreateNew throws if the file already exists, so an existing card file is never
				// overwritten here. FileShare.Read lets other readers in but blocks other writers.
				fs = new FileStream(
					path, 
					FileMode.CreateNew,
					FileAccess.ReadWrite, 
					FileShare.Read);
				success = true;
			}
			catch (Exception exc)
			{
				error_message = exc.Message;
				success = false;
			}
			return success;
		} // public bool create_file(string path, ref string error_message)
		
		/// <summary>
		/// Opens an existing file only; a missing path fails with the exception text in
		/// error_message. A stream already held is released first.
		/// </summary>
		public bool open_file(string path, ref string error_message) {
			bool success = false;
			error_message = string.Empty;
			try {
				Dispose(ref error_message);
				fs = new FileStream(
					path,
					FileMode.Open,
					FileAccess.ReadWrite,
					FileShare.Read);
				success = true;
			}
			catch (Exception exc)
			{
				error_message = exc.Message;
				success = false;
			}
			return success;
		} // public bool open_file(string path, ref string error_message)

		/// <summary>
		/// Writes count zero bytes from start_at, growing the file if it runs past the end. Does
		/// nothing when no file is open, and does not flush.
		/// </summary>
		public void zero_bytes_in_file(long start_at, int count) {
			if (fs != null) {
				fs.Seek(start_at, SeekOrigin.Begin);
				for (int i = 0; i < count; i++) {
					fs.WriteByte(0);
				}
			}		
		} // public void zero_bytes_in_file(long start_at, int count)

		/// <param name="card_buffer">
		/// A <see cref="System.Byte[]"/>
		/// </param>
		/// <param name="file_offset">
		/// A <see cref="System.Int64"/>
		/// </param>
		/// <param name="error_message">
		/// A <see cref="System.String"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Int32"/>
		/// </returns>
		public int read_card_from_file(ref byte[] card_buffer, long file_offset, ref string error_message) {
			int bytes_read = 0;
			// Replaces the caller's array with a fresh zeroed one of the same length, so a short
			// read at the end of the file leaves zeros rather than old data. card_buffer must not
			// be null.
			card_buffer =
				Enumerable.Repeat((byte)0x00, card_buffer.Length).ToArray();
			// With no open file this returns 0 and the buffer is all zeros, which looks the same
			// as reading at end of file.
			if (fs != null) {
				try {
					fs.Seek(file_offset, SeekOrigin.Begin);
					// Returns the count actually read, which can be below card_buffer.Length near
					// the end of the file; -1 means an exception.
					bytes_read = fs.Read(card_buffer, 0, card_buffer.Length);
				}
				catch (Exception exc)  {
					error_message = exc.Message;
					bytes_read = -1;
				}
			}
			return bytes_read;
		} // public int read_card_from_file(ref byte[] card_buffer, long file_offset, ref string error_message)
		
		/// <summary>
		/// Use this to read the header from the .dat file.
		/// </summary>
		/// <param name="bytes">
		/// A <see cref="System.Byte[]"/>
		/// </param>
		/// <param name="file_offset">
		/// A <see cref="System.Int64"/>
		/// </param>
		/// <param name="error_message">
		/// A <see cref="System.String"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Boolean"/>
		/// </returns>
		public bool read_bytes_from_file(byte[] bytes,
		                                 int bytes_offset,
		                                 int bytes_count,
		                                 long file_offset,
		                                 ref string error_message) {
			// Returns false with an empty error_message when no file is open.
			bool success = false;
			error_message = string.Empty;
			if (fs != null) {
				try {
					fs.Seek(file_offset, SeekOrigin.Begin);
					// Fewer than bytes_count bytes, as past the end of the file, is a failure.
					if (fs.Read(bytes, bytes_offset, bytes_count) == bytes_count)
						success = true;
					else
						error_message = "End of file reached before all bytes were read";
				}
				catch (Exception exc) {
					error_message = exc.Message;	
					success = false;
				}
			}
			return success;
		} // public bool read_bytes_from_file(byte[] bytes, int bytes_offset, int bytes_count, long file_offset, ref string error_message)

		public bool write_bytes_to_file(byte[] bytes, long file_offset, ref string error_message) {
			bool success = false;
			error_message = string.Empty;
			if (fs != null) {
				try {
					// Overwrites in place at file_offset, e.g. header fields at offsets 0x04 or
					// 0x08; writing past the end extends the file.
					fs.Seek(file_offset, SeekOrigin.Begin);
					for (int i = 0; i < bytes.Length; i++) {
						fs.WriteByte(bytes[i]);
					}
					fs.Flush();
					success = true;
				}
				catch (Exception exc) {
					error_message = exc.Message;
					success = false;
				}
			}
			return success;
		}
		
		/// <summary>
		/// Use this to append data to the end of the file.
		/// </summary>
		/// <param name="bytes">
		/// A <see cref="System.Byte[]"/>
		/// </param>
		/// <param name="error_message">
		/// A <see cref="System.String"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Boolean"/>
		/// </returns>
		public bool append_bytes_to_file(byte[] bytes, int byte_count, ref string error_message) {
			bool success = false;
			error_message = string.Empty;
			if (fs != null) {
				// Just add the new card to the end of the file.
				try {
					// Always writes at the end, whatever offset earlier calls left.
					fs.Seek(0, SeekOrigin.End);
					// Only the first byte_count bytes are written, so the buffer may be larger
					// than one card.
					fs.Write(bytes, 0, byte_count);
					fs.Flush();
					success = true;
				}
				catch (Exception exc) {
					error_message = exc.Message;
					success = false;
				}
			}
			return success;
		} // public bool append_bytes_to_file(byte[] bytes, int byte_count, ref string error_message)			
		
		/// <summary>
		/// Closes the file.
		/// </summary>
		/// <param name="error_message">
		/// A <see cref="System.String"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Boolean"/>
		/// </returns>
		public bool close_file(ref string error_message) {
			bool success = false;
			error_message = string.Empty;
			try {
				// Closing leaves fs set; later calls then throw on the closed stream and report
				// that through error_message.
				if (fs != null) {
					fs.Close();
				}
				success = true;
			}
			catch (Exception exc) {
				error_message = exc.Message;
				success = false;
			}
			return success;
		} // public bool close_file(ref string error_message)
		
		public bool Dispose(ref string error_message) {
			bool success = false;
			error_message = string.Empty;
			try {
				if (fs != null) {
					fs.Dispose();
					// Cleared so later calls see no open file and fall into their no-file
					// branches.
					fs = null;
				}
				success = true;
			}
			catch (Exception exc) {
				error_message = exc.Message;
				success = false;
			}
			return success;
		} // public bool Dispose(ref string error_message)
		
		private FileStream fs = null;
	} // public class Card_File_IO
} // namespace Utilities
