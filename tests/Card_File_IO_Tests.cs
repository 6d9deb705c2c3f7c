/*
 * Checks Card_File_IO by writing a two-card file and reading it back. The write sequence is
 * create_file, zero_bytes_in_file over the header, positioned writes for the version and the card
 * count, one append per card, then close_file. All offsets come from Constants, so the expected
 * length is HEADER_SIZE plus CARD_SIZE for each card.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Utilities.Tests
{
	public class Card_File_IO_Tests
	{
		/// <summary>
		/// Two cards with distinct values, counting up from 1 and from 51, so reading the wrong
		/// card or offset shows up as a mismatch.
		/// </summary>
		static readonly byte[][] CARDS =
			{
			Enumerable.Range(1, Constants.CARD_SIZE).Select(value => (byte)value).ToArray(),
			Enumerable.Range(51, Constants.CARD_SIZE).Select(value => (byte)value).ToArray()
			};

		/// <summary>
		/// Writes a card file as the card generator does: a zeroed header, its fields, then the
		/// cards appended.
		/// </summary>
		static string write_card_file()
			{
			string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".dat");
			string error_message = string.Empty;
			Card_File_IO card_file = new Card_File_IO();

			Assert.True(card_file.create_file(path, ref error_message), error_message);
			// Zeroing the header before its fields are written is what lets the zero-fill region
			// be asserted as all zero later.
			card_file.zero_bytes_in_file(Constants.HEADER_AT, Constants.HEADER_SIZE);
			Assert.True(card_file.write_bytes_to_file(BitConverter.GetBytes(Constants.VERSION), Constants.VERSION_AT, ref error_message), error_message);
			// The count is encoded with BitConverter in the machine's byte order, and both tests
			// decode it the same way.
			Assert.True(card_file.write_bytes_to_file(BitConverter.GetBytes(CARDS.Length), Constants.NUMBER_OF_CARDS_AT, ref error_message), error_message);
			foreach (byte[] card in CARDS)
				Assert.True(card_file.append_bytes_to_file(card, Constants.CARD_SIZE, ref error_message), error_message);
			Assert.True(card_file.close_file(ref error_message), error_message);
			return path;
			}

		[Fact]
		public void writes_the_header_then_the_cards_and_refuses_an_existing_file()
			{
			string path = write_card_file();
			string error_message = string.Empty;
			byte[] bytes = File.ReadAllBytes(path);

			Assert.Equal(Constants.HEADER_SIZE + (2 * Constants.CARD_SIZE), bytes.Length);
			Assert.Equal(Constants.VERSION, BitConverter.ToInt32(bytes, Constants.VERSION_AT));
			Assert.Equal(2, BitConverter.ToInt32(bytes, Constants.NUMBER_OF_CARDS_AT));
			Assert.All(bytes.Skip(Constants.ZERO_FILL_AT).Take(Constants.ZERO_FILL_SIZE), value => Assert.Equal(0, value));
			// Skipping to CARD_VALUES_AT plus one card and taking everything left checks that the
			// second card sits there and that nothing follows it.
			Assert.Equal(CARDS[1], bytes.Skip(Constants.CARD_VALUES_AT + Constants.CARD_SIZE).ToArray());

			// create_file on an existing path must fail and leave every byte unchanged, so it
			// never truncates.
			Assert.False(new Card_File_IO().create_file(path, ref error_message));
			Assert.NotEmpty(error_message);
			Assert.Equal(bytes, File.ReadAllBytes(path));
			File.Delete(path);
			}

		[Fact]
		public void reads_the_header_and_card_n_back_and_refuses_a_missing_file()
			{
			string path = write_card_file();
			string error_message = string.Empty;
			Card_File_IO card_file = new Card_File_IO();
			byte[] header = new byte[Constants.HEADER_SIZE];
			byte[] card = new byte[Constants.CARD_SIZE];

			Assert.True(card_file.open_file(path, ref error_message), error_message);
			Assert.True(card_file.read_bytes_from_file(header, 0, Constants.HEADER_SIZE, Constants.HEADER_AT, ref error_message), error_message);
			Assert.Equal(Constants.VERSION, BitConverter.ToInt32(header, Constants.VERSION_AT));
			Assert.Equal(2, BitConverter.ToInt32(header, Constants.NUMBER_OF_CARDS_AT));
			// read_card_from_file returns the number of bytes read. Card n starts at
			// CARD_VALUES_AT + n * CARD_SIZE, and here n is 1.
			Assert.Equal(Constants.CARD_SIZE, card_file.read_card_from_file(ref card, Constants.CARD_VALUES_AT + (1 * Constants.CARD_SIZE), ref error_message));
			Assert.Equal(CARDS[1], card);
			// Dispose closes the file before it is deleted and reports success the same way the
			// other calls do.
			Assert.True(card_file.Dispose(ref error_message), error_message);
			File.Delete(path);

			Assert.False(card_file.open_file(path, ref error_message));
			Assert.NotEmpty(error_message);
			}
		}
	}
