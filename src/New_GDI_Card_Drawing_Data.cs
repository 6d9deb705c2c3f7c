using System.Drawing;

namespace Utilities {
	/// <summary>Data for drawing bingo cards with GDI</summary>
	public class New_GDI_Card_Drawing_Data {
		/// <summary>Size of a card in a page number of pixels</summary>
		public const int CARD_HEIGHT = 324;
		/// <summary>Size of a card in a page number of pixels</summary>
		public const int CARD_WIDTH = 288;

		/// <summary>Origin of the cards</summary>
		public static Point CARDS_ORIGIN = new Point(18, 18);
		/// <summary>Space available for an instance index above cards</summary>
		public const int X_OFFSET = 18;
		/// <summary>Space available for an instance index to the right of cards</summary>
		public const int Y_OFFSET = 18;

		/// <summary>Location of the card header text</summary>
		public static Point HEADER_OFFSET = new Point(9, 9);
		/// <summary>Size of a card header</summary>
		public const int HEADER_WIDTH = 54;
		/// <summary>Size of a card header</summary>
		public const int HEADER_HEIGHT = 36;
		/// <summary>Font size of the card headers</summary>
		public const int HEADER_FONT_SIZE = 25;
		/// <summary>Color of the header brush</summary>
		public static Color HEADER_BRUSH_COLOR = Color.White;

		/// <summary>X offset of the rectangle around cells</summary>
		public const int RECTANGLE_OFFSET_X = CARD_WIDTH / 32;
		/// <summary>Y offset of the rectangle around cells</summary>
		public const int RECTANGLE_OFFSET_Y = CARD_HEIGHT / 9;
		/// <summary>Offset of the rectangle around cells</summary>
		public static Point RECTANGLE_OFFSET = new Point(RECTANGLE_OFFSET_X, RECTANGLE_OFFSET_Y);
		/// <summary>Offset by which to move the paper to draw another card</summary>
		public const int CARDS_OFFSET_X = CARD_WIDTH + X_OFFSET;
		/// <summary>Offset by which to move the paper to draw another card</summary>
		public const int CARDS_OFFSET_Y = CARD_HEIGHT;
		/// <summary>Number of cards per page on a landscape-oriented one</summary>
		public const int CARDS_PER_PAGE_4 = 4;
		/// <summary>Number of cards per page on a portrait-oriented one</summary>
		public const int CARDS_PER_PAGE_6 = 6;
		/// <summary>Size of a cell in pixels</summary>
		public const int CELL_HEIGHT = HEADER_WIDTH;
		/// <summary>Size of a cell in pixels</summary>
		public const int CELL_WIDTH = HEADER_WIDTH;
		/// <summary>Origin of the first cell to draw relative to the card origin</summary>
		public static Point CELLS_ORIGIN = new Point(X_OFFSET, RECTANGLE_OFFSET_Y);
		/// <summary>Number of cells per cards column</summary>
		public const int CELLS_PER_COLUMN = CARD_WIDTH / CELL_WIDTH;
		/// <summary>Number of cells per cards row</summary>
		public const int CELLS_PER_ROW = CARD_WIDTH / CELL_WIDTH;

		/// <summary>Location of the footer text</summary>
		public static Point FOOTER_ORIGIN = new Point(RECTANGLE_OFFSET_X, RECTANGLE_OFFSET_Y + CELL_HEIGHT * CELLS_PER_COLUMN);
		/// <summary>Highest dimension of the footer text</summary>
		public const int FOOTER_OFFSET_Y = CARD_HEIGHT - Y_OFFSET;
		/// <summary>Width of the footer text</summary>
		public const int FOOTER_WIDTH = CARD_WIDTH - RECTANGLE_OFFSET_X * 2;
		/// <summary>Height of the footer text</summary>
		public const int FOOTER_HEIGHT = CARD_HEIGHT - FOOTER_OFFSET_Y;
	}
}
