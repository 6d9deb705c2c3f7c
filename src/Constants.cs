namespace Utilities
{
	/// <summary>
	/// Header and card layout for the .dat file plus dialog defaults. Header fields must stay
	/// inside HEADER_SIZE, and CARD_VALUES_AT must equal HEADER_SIZE (0x80 = 128).
	/// </summary>
	public class Constants
	{
		// Card constants
		public const int    CENTER_CELL_INDEX         = 12;
		public const int    COLUMNS                   = 5;

		// File io constants
		public const string  DEFAULT_CSV_FILTER = "csv (*.csv)|*.csv|All (*.*)|*.*";
		public const string  DEFAULT_GENERATE_FILTER = "dat (*.dat)|*.dat|All (*.*)|*.*";
		public const string  DEFAULT_PRINT_FILTER = "pdf (*.pdf)|*.pdf|All (*.*)|*.*";
		public const int     DEFAULT_FILTER_INDEX     = 1;
		public const string  DEFAULT_DIRECTORY        = @"C:\Users\Public\Bingo";
		public const string  DEFAULT_FILENAME         = "cards.dat";
		public const string  DEFAULT_CSV_FILENAME     = "stars.csv";
		public const string  DEFAULT_PDF_FILENAME     = "cards.pdf";

		public const int MAXIMUM_CARDS_TO_GENERATE = 999999;
		public const int ROWS                  = 5;
		
		// Settings
		public const int       HEADER_AT = 0x00;
		/// <summary>
		/// Cards begin right after this many bytes; changing it moves every card offset.
		/// </summary>
		public const int       HEADER_SIZE = 128;
		public const int       VERSION = 3;
		public const int       VERSION_AT = 0x00;
		public const int       VERSION_SIZE = sizeof(int);
		public const int       NUMBER_OF_CARDS_AT = 0x04;   // Position in header where the
		                                                    // total number of cards are stored.
		public const int       NUMBER_CARDS_SIZE = sizeof(int);
		public const int       CARDS_START_AT = 0x08;       // Position in header where the
		                                                    // starting value for cards are stored.
		public const int       CARDS_START_SIZE = sizeof (int);
		public const int       CARDS_SIZE_AT = 0x0c;        // Position in header where the
		                                                    // total cards size (entire file) is stored.
		public const int       CARDS_SIZE_SIZE = sizeof(int);
		public const int       DATE_CREATED_AT = 0x10;      // Position in header where date created is stored.
		public const int       DATE_CREATED_SIZE = sizeof(int);
		/// <summary>
		/// 0x14 + 108 = 128, so the zero fill runs exactly to the end of the header.
		/// </summary>
		public const int       ZERO_FILL_AT = 0x14;
		public const int       ZERO_FILL_SIZE = 108;
		
		// Card Data = to be filled with 25 ascii characters are filled with bingo numbers.
		public const int       CARD_DATA_VALUES   = 25;
		/// <summary>
		/// Card n then starts at 0x80 + n * CARD_SIZE; e.g. card 2 is at 128 + 50 = 178.
		/// </summary>
		public const int       CARD_VALUES_AT     = 0x80;       // Position at in card where card values are stored.
		public const int       CARD_VALUES_SIZE   = 25;

		public const int       CARD_SIZE  = 25;
	}
}
