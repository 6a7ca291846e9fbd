// Stand-in for the Windows Forms ribbon control's renderer colour table: the colours a skin sets.
// Only the colours that RevitRibbonSkin assigns are here; the stand-in ribbon paints its strip with
// RibbonBackground and its tab text with TabText.
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// In this stub every colour starts as Color.Empty, so any entry a skin leaves unset stays
    /// empty, whereas the library's table comes with a default colour for each entry.
    /// </summary>
    public class RibbonProfesionalRendererColorTable
    {
        public Color Arrow { get; set; }
        public Color ArrowDisabled { get; set; }
        public Color ArrowLight { get; set; }
        public Color ButtonBgCenter { get; set; }
        public Color ButtonBgOut { get; set; }
        public Color ButtonBorderIn { get; set; }
        public Color ButtonBorderOut { get; set; }
        public Color ButtonCheckedBgCenter { get; set; }
        public Color ButtonCheckedBgOut { get; set; }
        public Color ButtonCheckedBorderIn { get; set; }
        public Color ButtonCheckedBorderOut { get; set; }
        public Color ButtonCheckedGlossyNorth { get; set; }
        public Color ButtonCheckedGlossySouth { get; set; }
        public Color ButtonDisabledBgCenter { get; set; }
        public Color ButtonDisabledBgOut { get; set; }
        public Color ButtonDisabledBorderIn { get; set; }
        public Color ButtonDisabledBorderOut { get; set; }
        public Color ButtonDisabledGlossyNorth { get; set; }
        public Color ButtonDisabledGlossySouth { get; set; }
        public Color ButtonGlossyNorth { get; set; }
        public Color ButtonGlossySouth { get; set; }
        public Color ButtonListBg { get; set; }
        public Color ButtonListBgSelected { get; set; }
        public Color ButtonListBorder { get; set; }
        public Color ButtonPressedBgCenter { get; set; }
        public Color ButtonPressedBgOut { get; set; }
        public Color ButtonPressedBorderIn { get; set; }
        public Color ButtonPressedBorderOut { get; set; }
        public Color ButtonPressedGlossyNorth { get; set; }
        public Color ButtonPressedGlossySouth { get; set; }
        public Color ButtonPressed_2013 { get; set; }
        public Color ButtonSelectedBgCenter { get; set; }
        public Color ButtonSelectedBgOut { get; set; }
        public Color ButtonSelectedBorderIn { get; set; }
        public Color ButtonSelectedBorderOut { get; set; }
        public Color ButtonSelectedGlossyNorth { get; set; }
        public Color ButtonSelectedGlossySouth { get; set; }
        public Color ButtonSelected_2013 { get; set; }
        public Color Caption1 { get; set; }
        public Color Caption2 { get; set; }
        public Color Caption3 { get; set; }
        public Color Caption4 { get; set; }
        public Color Caption5 { get; set; }
        public Color Caption6 { get; set; }
        public Color Caption7 { get; set; }
        public Color DropDownBg { get; set; }
        public Color DropDownBorder { get; set; }
        public Color DropDownGripBorder { get; set; }
        public Color DropDownGripDark { get; set; }
        public Color DropDownGripLight { get; set; }
        public Color DropDownGripNorth { get; set; }
        public Color DropDownGripSouth { get; set; }
        public Color DropDownImageBg { get; set; }
        public Color DropDownImageSeparator { get; set; }
        public Color ItemGroupBgGlossy { get; set; }
        public Color ItemGroupBgNorth { get; set; }
        public Color ItemGroupBgSouth { get; set; }
        public Color ItemGroupInnerBorder { get; set; }
        public Color ItemGroupOuterBorder { get; set; }
        public Color ItemGroupSeparatorDark { get; set; }
        public Color ItemGroupSeparatorLight { get; set; }
        public Color OrbButtonPressed_2013 { get; set; }
        public Color OrbButtonSelected_2013 { get; set; }
        public Color OrbButtonText_2013 { get; set; }
        public Color OrbButton_2013 { get; set; }
        public Color OrbDropDownBack { get; set; }
        public Color OrbDropDownContentbg { get; set; }
        public Color OrbDropDownContentbglight { get; set; }
        public Color OrbDropDownDarkBorder { get; set; }
        public Color OrbDropDownLightBorder { get; set; }
        public Color OrbDropDownNorthA { get; set; }
        public Color OrbDropDownNorthB { get; set; }
        public Color OrbDropDownNorthC { get; set; }
        public Color OrbDropDownNorthD { get; set; }
        public Color OrbDropDownSeparatordark { get; set; }
        public Color OrbDropDownSeparatorlight { get; set; }
        public Color OrbDropDownSouthC { get; set; }
        public Color OrbDropDownSouthD { get; set; }
        public Color OrbOptionBackground { get; set; }
        public Color OrbOptionBorder { get; set; }
        public Color OrbOptionShine { get; set; }
        public Color PanelBackgroundSelected { get; set; }
        public Color PanelBorder_2013 { get; set; }
        public Color PanelDarkBorder { get; set; }
        public Color PanelLightBorder { get; set; }
        public Color PanelOverflowBackground { get; set; }
        public Color PanelOverflowBackgroundPressed { get; set; }
        public Color PanelOverflowBackgroundSelectedNorth { get; set; }
        public Color PanelOverflowBackgroundSelectedSouth { get; set; }
        public Color PanelText { get; set; }
        public Color PanelTextBackground { get; set; }
        public Color PanelTextBackgroundSelected { get; set; }
        public Color PanelText_2013 { get; set; }
        public Color QuickAccessBorderDark { get; set; }
        public Color QuickAccessBorderLight { get; set; }
        public Color QuickAccessLower { get; set; }
        public Color QuickAccessUpper { get; set; }
        public Color RibbonBackground { get; set; }
        public Color RibbonBackground_2013 { get; set; }
        public Color RibbonItemText_2013 { get; set; }
        public Color SeparatorBg { get; set; }
        public Color SeparatorDark { get; set; }
        public Color SeparatorLight { get; set; }
        public Color SeparatorLine { get; set; }
        public Color TabActiveBackbround_2013 { get; set; }
        public Color TabActiveBorder_2013 { get; set; }
        public Color TabActiveText { get; set; }
        public Color TabBorder { get; set; }
        public Color TabBorder_2013 { get; set; }
        public Color TabCompleteBackground_2013 { get; set; }
        public Color TabCompleteBorder_2013 { get; set; }
        public Color TabContentNorth { get; set; }
        public Color TabContentSouth { get; set; }
        public Color TabGlow { get; set; }
        public Color TabNormalBackground_2013 { get; set; }
        public Color TabNorth { get; set; }
        public Color TabSelectedGlow { get; set; }
        public Color TabSouth { get; set; }
        public Color TabText { get; set; }
        public Color TabTextSelected_2013 { get; set; }
        public Color TabText_2013 { get; set; }
        public Color Text { get; set; }
        public Color TextBoxBorder { get; set; }
        public Color TextBoxUnselectedBg { get; set; }
        public Color ToolStripItemText { get; set; }
        public Color ToolStripItemTextPressed { get; set; }
        public Color ToolStripItemTextPressed_2013 { get; set; }
        public Color ToolStripItemTextSelected { get; set; }
        public Color ToolStripItemTextSelected_2013 { get; set; }
        public Color ToolStripItemText_2013 { get; set; }
        public Color ToolTipContentNorth { get; set; }
        public Color ToolTipContentSouth { get; set; }
        public Color ToolTipDarkBorder { get; set; }
        public Color ToolTipLightBorder { get; set; }
        public Color ToolTipText_2013 { get; set; }
        public Color clrVerBG_Shadow { get; set; }
    }

    /// <summary>The colour table the ribbons draw with.</summary>
    public static class Theme
    {
        public static RibbonProfesionalRendererColorTable ColorTable { get; set; } = new RibbonProfesionalRendererColorTable();
    }
}
