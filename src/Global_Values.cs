/*
 * Holds static state shared across the program: the shuffled ball sequence and called numbers,
 * display colors, timing and count settings, the chosen pattern and picture box, and a table
 * giving a Kinds value for each Patterns value. Every user reads and writes the same mutable lists
 * and fields directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Build_Templates;

using Utilities;

namespace Utilities
{
	public class Global_Values		// 03/17/18
	{
		/// <summary>
		/// Rebuilds balls as a random ordering of 1 to MAXIMUM_BALLS by repeatedly taking a random
		/// position from the numbers not yet used, so each number appears exactly once. Example:
		/// with 75 balls, each of 75 picks removes one number until none remain.
		/// </summary>
		public static void initialize_balls()
		{
			List<int> remaining = new List<int>();

			// Both lists are cleared first, so a second call replaces the sequence instead of
			// appending another one, and called numbers from before are dropped.
			balls.Clear();
			called_int.Clear();

			remaining = Enumerable.Range(1, MAXIMUM_BALLS).ToList();
			while (remaining.Count > 0)
				{
				int index = random.Next(remaining.Count);
				balls.Add(remaining[index]);
				remaining.RemoveAt(index);
				}
		}

		public static  Color							BALLS_CALLED_PANEL_BACKCOLOR =	Color.LightSkyBlue;
		/// <summary>
		/// This is a mutable static, so changing it before initialize_balls changes the range that
		/// is shuffled.
		/// </summary>
		public static  int 								MAXIMUM_BALLS =					75;
		public static  Color							PATTERN_PANEL_BACKCOLOR =		Color.LightSkyBlue;
		public static  List<int> 						balls =							new List<int>();
		public static  List<Panel> 						balls_called_list =				new List<Panel>();
		public static  List<int>						called_int =					new List<int>();
		public static  List<byte> 						found_template =				null;
		public static  int								last_called =					0;
		private static Random							random =						new Random();

		public static Patterns							pattern_wanted =				Patterns.NOT_SPECIFIED;

		public static PictureBox						picture_box_chosen =			null;

		/// <summary>
		/// Lookup from each listed Patterns value to its Kinds value; a Patterns value absent from
		/// the table makes the indexer throw KeyNotFoundException.
		/// </summary>
		public static Dictionary<Patterns, Kinds>		Kind = new Dictionary<Patterns, Kinds>()
															{
															{ Patterns.NOT_SPECIFIED,			Kinds.NOT_SPECIFIED	},
															{ Patterns.EMPTY,					Kinds.NOT_SPECIFIED	},
															{ Patterns.HORIZONTAL,				Kinds.DYNAMIC		},
															{ Patterns.DIAGONAL,				Kinds.DYNAMIC		},
															{ Patterns.VERTICAL,				Kinds.DYNAMIC		},
															{ Patterns.POSTAGE_STAMP,			Kinds.DYNAMIC		},
															{ Patterns.SIX_PACK,				Kinds.DYNAMIC		},
															{ Patterns.CORNER_POSTAGE_STAMP,	Kinds.DYNAMIC		},
															{ Patterns.DOUBLE_HORIZONTAL,		Kinds.DYNAMIC		},
															{ Patterns.DOUBLE_VERTICAL,			Kinds.DYNAMIC		},
															{ Patterns.VERTICAL_HORIZONTAL,		Kinds.DYNAMIC		},
															{ Patterns.FOUR_CORNERS,			Kinds.STATIC		},
															{ Patterns.BLACKOUT,				Kinds.STATIC		},
															{ Patterns.SMALL_FRAME,				Kinds.STATIC		},
															{ Patterns.RAILROAD_TRACKS,			Kinds.STATIC		},
															{ Patterns.B_AND_O,					Kinds.STATIC		},
															{ Patterns.LARGE_FRAME,				Kinds.STATIC		},
															{ Patterns.LETTER_X,				Kinds.STATIC		},
															{ Patterns.SMALL_DIAMOND,			Kinds.STATIC		},
															{ Patterns.LARGE_DIAMOND,			Kinds.STATIC		}
															};

		public static decimal							drawn_to_flash =				2;
		public static decimal							flash_duration =				500;
		public static decimal							number_flashes =				6;
		public static decimal							pattern_duration =				1000;
		public static Color								marker_color =					Color.Wheat;
		/// <summary>
		/// The color and its name are separate fields, both starting as Wheat, and nothing in this
		/// class keeps them in step.
		/// </summary>
		public static string							marker_color_name =				"Wheat";
		public static Point								buttons_PAN_location =			new Point(12, 615);
		public static decimal							sheets =						1;
		public static decimal							total_cards =					1;
		public static string							path =							string.Empty;
		public static int								version =						Constants.VERSION;
		public static int								number_cards =					0;
		public static int								cards_start_at =				Constants.HEADER_SIZE;
		public static Color								expected =						Color.Empty;
	}
}
