namespace Build_Templates
{
	/// <summary>
	/// The winning patterns, in the order of Global_Values.Kind.
	/// </summary>
	public enum Patterns
		{
		NOT_SPECIFIED,
		EMPTY,
		HORIZONTAL,
		DIAGONAL,
		VERTICAL,
		POSTAGE_STAMP,
		SIX_PACK,
		CORNER_POSTAGE_STAMP,
		DOUBLE_HORIZONTAL,
		DOUBLE_VERTICAL,
		VERTICAL_HORIZONTAL,
		FOUR_CORNERS,
		BLACKOUT,
		SMALL_FRAME,
		RAILROAD_TRACKS,
		B_AND_O,
		LARGE_FRAME,
		LETTER_X,
		SMALL_DIAMOND,
		LARGE_DIAMOND
		}

	/// <summary>
	/// Whether a pattern may sit anywhere on the card (DYNAMIC) or only in one place (STATIC).
	/// </summary>
	public enum Kinds
		{
		NOT_SPECIFIED,
		DYNAMIC,
		STATIC
		}
	}
