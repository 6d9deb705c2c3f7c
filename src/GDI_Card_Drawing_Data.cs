/*
 * Fixed layout measurements for drawing cards, six to a page, each with a header, a five by five
 * grid of cells and a footer, and the numbers interlock. The grid starts at RECTANGLE_OFFSET_Y 36
 * and spans 5 × 54 = 270, which matches FOOTER_WIDTH and ends at FOOTER_OFFSET_Y 306. Adding
 * FOOTER_HEIGHT 25 to that gives CARD_HEIGHT 331.
 */
using System.Drawing;

namespace Utilities
{
	public class GDI_Card_Drawing_Data		// 03/12/18
	{
		public const int	CARD_HEIGHT =		331;
		public const int	CARD_WIDTH =		288;

		public const int	X_OFFSET =			18;
		public const int	Y_OFFSET =			14;

		public const int	HEADER_WIDTH =		54;
		public const int	HEADER_HEIGHT =		36;

		public const int	RECTANGLE_OFFSET_X = 9;
		public const int	RECTANGLE_OFFSET_Y = 36;

		/// <summary>
		/// One card width plus the left margin is the horizontal step between cards.
		/// </summary>
		public const int	CARDS_OFFSET_X =	X_OFFSET + CARD_WIDTH;
		public const int	CARDS_OFFSET_Y =	CARD_HEIGHT;

		public const int	CARDS_PER_PAGE =	6;

		public const int	CELL_HEIGHT =		54;
		public const int	CELL_WIDTH =		54;

		public const int	CELLS_PER_COLUMN =	5;
		public const int	CELLS_PER_ROW =		5;

		public const int	FOOTER_OFFSET_Y =	306;

		public const int	FOOTER_WIDTH =		270;
		public const int	FOOTER_HEIGHT =		25;

		public static Point CARDS_ORIGIN =		new Point(X_OFFSET, Y_OFFSET);

		public static Point HEADER_OFFSET	=	new Point(9, 0);

		public static Point RECTANGLE_OFFSET =	new Point(RECTANGLE_OFFSET_X, RECTANGLE_OFFSET_Y);

		public static Point CELLS_ORIGIN =		new Point(X_OFFSET, RECTANGLE_OFFSET_Y);

		public static Point FOOTER_ORIGIN =		new Point(RECTANGLE_OFFSET_X, FOOTER_OFFSET_Y);
		}
	}
