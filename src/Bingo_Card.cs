using PdfSharp.Drawing;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using static Utilities.New_GDI_Card_Drawing_Data;

namespace Utilities {
	/// <summary>One bingo card</summary>
	public class Bingo_Card {
		/// <summary>Numbers printed on the card</summary>
		private List<int> card_numbers = null;
		/// <summary>Location of the card on the paper</summary>
		private XPoint card_origin = default(XPoint);
		/// <summary>Color of the card header</summary>
		private XColor card_xcolor = XColor.Empty;
		/// <summary>Sequence number printed on the card</summary>
		private int face_number = 0;
		/// <summary>Which is the star number</summary>
		private int star_at = 0;

		/// <summary>Color of the card header</summary>
		public XColor Card_XColor {
			get {
				return card_xcolor;
			}
			// Until this is set, the header colour is XColor.Empty.
			set {
				card_xcolor = value;
			}
		}
		/// <summary>Numbers printed on the card</summary>
		public List<int> Card_Numbers {
			get {
				return card_numbers;
			}
			// The list is stored by reference, so later changes made through the caller's list
			// show up on this card. It stays null until first set.
			set {
				card_numbers = value;
			}
		}
		/// <summary>Location of the card on the paper</summary>
		public XPoint Card_Origin {
			get {
				return card_origin;
			}
			set {
				card_origin = value;
			}
		}
		/// <summary>Sequence number printed on the card</summary>
		public int Face_Number {
			get {
				return face_number;
			}
			// Any value is accepted, including zero and negatives.
			set {
				face_number = value;
			}
		}
		/// <summary>Which is the star number</summary>
		public int Star_At {
			get {
				return star_at;
			}
			// No range check is made, so any int is kept as given. It stays 0 if never set.
			set {
				star_at = value;
			}
		}
	}
}
