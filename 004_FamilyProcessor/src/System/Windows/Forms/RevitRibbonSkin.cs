/*
 * Supplies a color table for a ribbon renderer by assigning each listed color entry from a
 * six-digit hex string in the constructor. The class derives from
 * RibbonProfesionalRendererColorTable and sets entries it inherits; because the base constructor
 * runs first, these values replace whatever it assigned. FromHex turns each string into an opaque
 * Color, so one malformed literal in the list makes construction throw.
 */
using System.Drawing;
using System.Windows.Forms;

namespace System.Windows.Forms
{
	/// <summary>
	/// The class sits in the System.Windows.Forms namespace, so code that already imports that
	/// namespace can use it without another using directive.
	/// </summary>
	public class RevitRibbonSkin : RibbonProfesionalRendererColorTable
	{
		/// <summary>
		/// Assignments are grouped by ribbon element: orb drop-down, captions, quick-access bar,
		/// arrows and text, tabs, panels, buttons by state, item groups, drop-downs, separators,
		/// text boxes, tooltips, tool-strip item text, then the entries suffixed _2013. Changing a
		/// look means editing the matching literal here.
		/// </summary>
		public RevitRibbonSkin()
		{
			OrbDropDownDarkBorder = FromHex( "838383" );
			OrbDropDownLightBorder = FromHex( "FFFFFF" );
			OrbDropDownBack = FromHex( "E1E1E1" );
			OrbDropDownNorthA = FromHex( "EEEEEE" );
			OrbDropDownNorthB = FromHex( "E3E3E3" );
			OrbDropDownNorthC = FromHex( "BABABA" );
			OrbDropDownNorthD = FromHex( "777777" );
			OrbDropDownSouthC = FromHex( "A9A9A9" );
			OrbDropDownSouthD = FromHex( "969696" );
			OrbDropDownContentbg = FromHex( "FDFDFD" );
			OrbDropDownContentbglight = FromHex( "E1E1E1" );
			OrbDropDownSeparatorlight = FromHex( "CFCFCF" );
			OrbDropDownSeparatordark = FromHex( "A6A6A6" );
			// All seven caption entries get the same value.
			Caption1 = FromHex( "FFFFFF" );
			Caption2 = FromHex( "FFFFFF" );
			Caption3 = FromHex( "FFFFFF" );
			Caption4 = FromHex( "FFFFFF" );
			Caption5 = FromHex( "FFFFFF" );
			Caption6 = FromHex( "FFFFFF" );
			Caption7 = FromHex( "FFFFFF" );
			QuickAccessBorderDark = FromHex( "A2A2A2" ); //(darker)
			QuickAccessBorderLight = FromHex( "FEFEFE" );
			QuickAccessUpper = FromHex( "DEDEDE" );
			QuickAccessLower = FromHex( "ECECEC" );
			OrbOptionBorder = FromHex( "C4C4C4" );
			OrbOptionBackground = FromHex( "F0F0F0" );
			OrbOptionShine = FromHex( "DFDFDF" );
			Arrow = FromHex( "222222" );
			ArrowLight = FromHex( "FFFFFF" );
			ArrowDisabled = FromHex( "C2C2C2" );
			Text = FromHex( "3B3B3B" );
			RibbonBackground = FromHex( "D2D2D2" );
			TabBorder = FromHex( "FFFFFF" );
			TabNorth = FromHex( "878787" );
			TabSouth = FromHex( "B9B9B9" );
			TabGlow = FromHex( "6B6B6B" );
			TabText = FromHex( "3B3B3B" );
			TabActiveText = FromHex( "3B3B3B" );
			TabContentNorth = FromHex( "FFFFFF" );
			TabContentSouth = FromHex( "FFFFFF" );
			TabSelectedGlow = FromHex( "3B3B3B" );
			PanelDarkBorder = FromHex( "FFFFFF" );
			PanelLightBorder = FromHex( "EDEDED" );
			PanelTextBackground = FromHex( "EDEDED" );
			PanelTextBackgroundSelected = FromHex( "EDEDED" );
			PanelText = FromHex( "3B3B3B" );
			PanelBackgroundSelected = FromHex( "FFFFFF" );
			PanelOverflowBackground = FromHex( "FFFFFF" );
			PanelOverflowBackgroundPressed = FromHex( "FFFFFF" );
			PanelOverflowBackgroundSelectedNorth = FromHex( "FFFFFF" );
			PanelOverflowBackgroundSelectedSouth = FromHex( "FFFFFF" );
			// These are the button entries with no state in their names; the four state blocks
			// that follow use the same six-entry layout: outer and center background, outer and
			// inner border, north and south gloss.
			ButtonBgOut = FromHex( "FFFFFF" );
			ButtonBgCenter = FromHex( "FFFFFF" );
			ButtonBorderOut = FromHex( "FFFFFF" );
			ButtonBorderIn = FromHex( "FFFFFF" );
			ButtonGlossyNorth = FromHex( "FFFFFF" );
			ButtonGlossySouth = FromHex( "FFFFFF" );
			// Disabled
			ButtonDisabledBgOut = FromHex( "E8E8E8" );
			ButtonDisabledBgCenter = FromHex( "E4E4E4" );
			ButtonDisabledBorderOut = FromHex( "FFFFFF" );
			ButtonDisabledBorderIn = FromHex( "EEEEEE" );
			ButtonDisabledGlossyNorth = FromHex( "E6E6E6" );
			ButtonDisabledGlossySouth = FromHex( "DADADA" );
			// Selected
			ButtonSelectedBgOut = FromHex( "DDDDDD" );
			ButtonSelectedBgCenter = FromHex( "DDDDDD" );
			ButtonSelectedBorderOut = FromHex( "E0E0E0" );
			ButtonSelectedBorderIn = FromHex( "E0E0E0" );
			ButtonSelectedGlossyNorth = FromHex( "DDDDDD" );
			ButtonSelectedGlossySouth = FromHex( "DDDDDD" );
			//Pressed
			ButtonPressedBgOut = FromHex( "DBDBDB" );
			ButtonPressedBgCenter = FromHex( "DBDBDB" );
			ButtonPressedBorderOut = FromHex( "E0E0E0" );
			ButtonPressedBorderIn = FromHex( "E0E0E0" );
			ButtonPressedGlossyNorth = FromHex( "DBDBDB" );
			ButtonPressedGlossySouth = FromHex( "DBDBDB" );
			//Checked
			ButtonCheckedBgOut = FromHex( "DEDEDE" );
			ButtonCheckedBgCenter = FromHex( "D7D7D7" );
			ButtonCheckedBorderOut = FromHex( "D1D1D1" );
			ButtonCheckedBorderIn = FromHex( "CECECE" );
			ButtonCheckedGlossyNorth = FromHex( "D9D9D9" );
			ButtonCheckedGlossySouth = FromHex( "CBCBCB" );
			ItemGroupOuterBorder = FromHex( "FFFFFF" );
			ItemGroupInnerBorder = FromHex( "FFFFFF" );
			ItemGroupSeparatorLight = FromHex( "FFFFFF" );
			ItemGroupSeparatorDark = FromHex( "C4C4C4" );
			ItemGroupBgNorth = FromHex( "FFFFFF" );
			ItemGroupBgSouth = FromHex( "FFFFFF" );
			ItemGroupBgGlossy = FromHex( "FFFFFF" );
			ButtonListBorder = FromHex( "FFFFFF" );
			ButtonListBg = FromHex( "FFFFFF" );
			ButtonListBgSelected = FromHex( "DCDCDC" );
			DropDownBg = FromHex( "E1E1E1" );
			DropDownImageBg = FromHex( "E2E2E2" );
			DropDownImageSeparator = FromHex( "A6A6A6" );
			DropDownBorder = FromHex( "ABABAB" );
			DropDownGripNorth = FromHex( "FFFFFF" );
			DropDownGripSouth = FromHex( "CBCBCB" );
			DropDownGripBorder = FromHex( "BDBDBD" );
			DropDownGripDark = FromHex( "B4B4B4" );
			DropDownGripLight = FromHex( "FFFFFF" );
			SeparatorLight = FromHex( "B9B9B9" );
			SeparatorDark = FromHex( "FFFFFF" );
			SeparatorBg = FromHex( "FFFFFF" );
			SeparatorLine = FromHex( "FFFFFF" );
			TextBoxUnselectedBg = FromHex( "F1F1F1" );
			TextBoxBorder = FromHex( "ADADAD" );
			ToolTipContentNorth = FromHex( "F2F2F2" );
			ToolTipContentSouth = FromHex( "E1E1E1" );
			ToolTipDarkBorder = FromHex( "C4C4C4" );
			ToolTipLightBorder = FromHex( "FFFFFF" );
			ToolStripItemTextPressed = FromHex( "323232" );
			ToolStripItemTextSelected = FromHex( "323232" );
			ToolStripItemText = FromHex( "323232" );
			// From here to the end, the assignments set clrVerBG_Shadow and the entries suffixed
			// _2013, in the same way as the ones above.
			clrVerBG_Shadow = FromHex( "FFFFFF" );
			ButtonPressed_2013 = FromHex( "BDE6FD" );
			ButtonSelected_2013 = FromHex( "E5F4FD" );
			OrbButton_2013 = FromHex( "323232" );
			OrbButtonSelected_2013 = FromHex( "BDE6FE" );
			OrbButtonPressed_2013 = FromHex( "BDE6FE" );
			TabText_2013 = FromHex( "323232" );
			TabTextSelected_2013 = FromHex( "323232" );
			PanelBorder_2013 = FromHex( "B9D3E7" );
			RibbonBackground_2013 = FromHex( "FFFFFF" );
			TabCompleteBackground_2013 = FromHex( "FFFFFF" );
			TabNormalBackground_2013 = FromHex( "FFFFFF" );
			TabActiveBackbround_2013 = FromHex( "FFFFFF" );
			TabBorder_2013 = FromHex( "B9D3E7" );
			TabCompleteBorder_2013 = FromHex( "B9D3E7" );
			TabActiveBorder_2013 = FromHex( "B9D3E7" );
			OrbButtonText_2013 = FromHex( "FFFFFF" );
			PanelText_2013 = FromHex( "2C5A69" );
			RibbonItemText_2013 = FromHex( "323232" );
			ToolTipText_2013 = FromHex( "657883" );
			ToolStripItemTextPressed_2013 = FromHex( "323232" );
			ToolStripItemTextSelected_2013 = FromHex( "323232" );
			ToolStripItemText_2013 = FromHex( "323232" );
		}


		/// <summary>
		/// Converts RRGGBB, optionally prefixed by '#', into a Color with full alpha, since
		/// Color.FromArgb(r, g, b) sets alpha to 255. Example: "#3B3B3B" loses the '#', passes the
		/// length check and parses as 0x3B, 0x3B, 0x3B, giving RGB 59, 59, 59.
		/// </summary>
		public Color FromHex( string hex )
		{
			// Only one leading '#' is removed, so "##123456" keeps seven characters and fails the
			// length check below; a null argument throws NullReferenceException here.
			if( hex.StartsWith( "#" ) )
			{
				hex = hex.Substring( 1 );
			}
			// The length is measured after the '#' is stripped, which rejects three-digit
			// shorthand such as "FFF" and eight-digit ARGB strings.
			if( hex.Length != 6 )
			{
				throw new Exception( "Hex must be 6 characters in length." );
			}

			// Each two-character slice is parsed as hexadecimal, so every channel lies in 0..255
			// and FromArgb cannot reject it; a non-hex character such as 'G' makes int.Parse throw
			// FormatException instead.
			return Color.FromArgb( int.Parse( hex.Substring( 0, 2 ), Globalization.NumberStyles.HexNumber ),
						int.Parse( hex.Substring( 2, 2 ), Globalization.NumberStyles.HexNumber ),
						int.Parse( hex.Substring( 4, 2 ), Globalization.NumberStyles.HexNumber ) );
		}
	}
}
