// Stand-in for the Windows Forms ribbon control (tabs, panels, buttons, check boxes) that 004's
// MainWindow uses: only the members it calls. It draws plain controls: a row of buttons, one per
// visible tab, and under it the active tab's panels as group boxes holding a Button for each
// RibbonButton and a RadioButton or CheckBox for each RibbonCheckBox. Clicking them raises the
// items' events.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// CaptionBarVisible, Minimized, OrbImage, OrbStyle, OrbVisible, TabsMargin and ThemeColor are
    /// only stored in this stub and nothing reads them, whereas the library's ribbon lays itself
    /// out and paints according to them.
    /// </summary>
    public enum RibbonOrbStyle { Office_2007, Office_2010, Office_2013 }

    public enum RibbonTheme { Normal, Blue, Green, Purple, JellyBelly, Halloween, Black }

    /// <summary>
    /// This stub only holds the settings and draws no orb menu, unlike the library, where the orb
    /// opens this drop-down.
    /// </summary>
    public class RibbonOrbDropDown
    {
        public int BorderRoundness { get; set; }
        public bool Enabled { get; set; }
        public Point Location { get; set; }
        public string Name { get; set; }
        public int TabIndex { get; set; }
        public bool Visible { get; set; }
    }

    /// <summary>
    /// This stub only holds the settings and draws no quick-access toolbar, unlike the library,
    /// which draws one beside the caption.
    /// </summary>
    public class RibbonQuickAccessToolbar
    {
        public bool DropDownButtonVisible { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
    }

    /// <summary>A collection that tells its owner when something is added.</summary>
    public class RibbonCollection<T> : Collection<T>
    {
        private readonly Action<T> added;

        internal RibbonCollection(Action<T> added)
        {
            this.added = added;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            added(item);
        }
    }

    public abstract class RibbonItem : Component
    {
        private string text;
        private bool enabled = true;

        internal RibbonPanel Owner { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; Owner?.Tab?.Ribbon?.UpdateItem(this); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Owner?.Tab?.Ribbon?.UpdateItem(this); }
        }

        /// <summary>
        /// The image is stored but never drawn in this stub, whereas the library's ribbon shows
        /// item images on its buttons.
        /// </summary>
        public Image Image { get; set; }
    }

    public class RibbonButton : RibbonItem
    {
        public RibbonButton()
        {
        }

        public RibbonButton(string text)
        {
            Text = text;
        }

        public event EventHandler Click;

        /// <summary>Raises Click as the drawn button does when it is clicked while enabled.</summary>
        public void PerformClick()
        {
            if (Enabled)
            {
                Click?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class RibbonCheckBox : RibbonItem
    {
        public enum CheckBoxStyle { CheckBox, RadioButton }

        private bool isChecked;

        public CheckBoxStyle Style { get; set; }

        /// <summary>Radio buttons of one panel with the same group name clear each other.</summary>
        public string CheckedGroup { get; set; }

        public event EventHandler CheckBoxCheckChanged;

        /// <summary>
        /// Checking a radio button clears the others of its group quietly; only the item whose
        /// value was set raises CheckBoxCheckChanged.
        /// </summary>
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                {
                    return;
                }

                isChecked = value;
                if (value && Style == CheckBoxStyle.RadioButton && Owner != null)
                {
                    foreach (RibbonItem item in Owner.Items)
                    {
                        RibbonCheckBox other = item as RibbonCheckBox;
                        if (other != null && other != this && other.CheckedGroup == CheckedGroup && other.isChecked)
                        {
                            other.isChecked = false;
                            Owner.Tab?.Ribbon?.UpdateItem(other);
                        }
                    }
                }

                Owner?.Tab?.Ribbon?.UpdateItem(this);
                CheckBoxCheckChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class RibbonPanel : Component
    {
        public RibbonPanel()
        {
            Items = new RibbonCollection<RibbonItem>(item =>
            {
                item.Owner = this;
                Tab?.Ribbon?.Rebuild();
            });
        }

        internal RibbonTab Tab { get; set; }

        public string Text { get; set; }
        public bool ButtonMoreEnabled { get; set; }
        public bool ButtonMoreVisible { get; set; }
        public RibbonCollection<RibbonItem> Items { get; private set; }
    }

    public class RibbonTab : Component
    {
        private bool visible = true;

        public RibbonTab()
        {
            Panels = new RibbonCollection<RibbonPanel>(panel =>
            {
                panel.Tab = this;
                Ribbon?.Rebuild();
            });
        }

        internal Ribbon Ribbon { get; set; }

        public string Text { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Ribbon?.Rebuild(); }
        }

        public bool Active { get; internal set; }

        public RibbonCollection<RibbonPanel> Panels { get; private set; }

        public event EventHandler ActiveChanged;

        internal void OnActiveChanged()
        {
            ActiveChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Ribbon : Control
    {
        private readonly FlowLayoutPanel tabStrip = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
        private readonly FlowLayoutPanel body = new FlowLayoutPanel { Dock = DockStyle.Fill };
        private readonly Dictionary<RibbonItem, Control> drawn = new Dictionary<RibbonItem, Control>();
        private RibbonTab activeTab;

        public Ribbon()
        {
            OrbDropDown = new RibbonOrbDropDown();
            QuickAcessToolbar = new RibbonQuickAccessToolbar();
            Tabs = new RibbonCollection<RibbonTab>(tab =>
            {
                tab.Ribbon = this;
                if (activeTab == null && tab.Visible)
                {
                    ActiveTab = tab;
                }
                Rebuild();
            });
            Controls.Add(body);
            Controls.Add(tabStrip);
        }

        public bool CaptionBarVisible { get; set; }
        public bool Minimized { get; set; }
        public RibbonOrbDropDown OrbDropDown { get; private set; }
        public Image OrbImage { get; set; }
        public RibbonOrbStyle OrbStyle { get; set; }
        public bool OrbVisible { get; set; }
        public RibbonQuickAccessToolbar QuickAcessToolbar { get; private set; }
        public RibbonCollection<RibbonTab> Tabs { get; private set; }
        public Padding TabsMargin { get; set; }
        public RibbonTheme ThemeColor { get; set; }

        /// <summary>
        /// Setting another tab clears Active on the old one and sets it on the new one, each
        /// raising ActiveChanged; setting the tab already active does nothing.
        /// </summary>
        public RibbonTab ActiveTab
        {
            get { return activeTab; }
            set
            {
                if (activeTab == value)
                {
                    return;
                }

                RibbonTab previous = activeTab;
                activeTab = value;
                if (previous != null)
                {
                    previous.Active = false;
                    previous.OnActiveChanged();
                }

                if (value != null)
                {
                    value.Active = true;
                    value.OnActiveChanged();
                }

                Rebuild();
            }
        }

        /// <summary>
        /// Only RibbonBackground is read from the theme's colour table here, and only for the row
        /// of tab buttons, whereas the library's renderer paints tabs, panels and items from many
        /// more entries of the table.
        /// </summary>
        public override void Refresh()
        {
            RibbonProfesionalRendererColorTable colors = Theme.ColorTable;
            if (colors != null && colors.RibbonBackground != Color.Empty)
            {
                tabStrip.BackColor = colors.RibbonBackground;
            }

            base.Refresh();
        }

        /// <summary>Draws the tab row and the active tab's panels again.</summary>
        internal void Rebuild()
        {
            tabStrip.Controls.Clear();
            foreach (RibbonTab tab in Tabs)
            {
                if (!tab.Visible)
                {
                    continue;
                }

                RibbonTab target = tab;
                Button tabButton = new Button { Text = tab.Text, AutoSize = true, Tag = tab };
                if (tab == activeTab)
                {
                    tabButton.Font = new Font(tabButton.Font, FontStyle.Bold);
                }
                tabButton.Click += delegate { ActiveTab = target; };
                tabStrip.Controls.Add(tabButton);
            }

            body.Controls.Clear();
            drawn.Clear();
            if (activeTab == null)
            {
                return;
            }

            foreach (RibbonPanel panel in activeTab.Panels)
            {
                GroupBox box = new GroupBox { Text = panel.Text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
                FlowLayoutPanel items = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
                foreach (RibbonItem item in panel.Items)
                {
                    Control control = Draw(item);
                    drawn[item] = control;
                    UpdateItem(item);
                    items.Controls.Add(control);
                }
                box.Controls.Add(items);
                body.Controls.Add(box);
            }
        }

        private static Control Draw(RibbonItem item)
        {
            RibbonCheckBox checkBox = item as RibbonCheckBox;
            if (checkBox != null)
            {
                ButtonBase check = checkBox.Style == RibbonCheckBox.CheckBoxStyle.RadioButton
                    ? (ButtonBase)new RadioButton { AutoCheck = false }
                    : new CheckBox { AutoCheck = false };
                check.AutoSize = true;
                check.Click += delegate
                {
                    checkBox.Checked = checkBox.Style == RibbonCheckBox.CheckBoxStyle.RadioButton || !checkBox.Checked;
                };
                return check;
            }

            RibbonButton ribbonButton = (RibbonButton)item;
            Button button = new Button { AutoSize = true };
            button.Click += delegate { ribbonButton.PerformClick(); };
            return button;
        }

        /// <summary>Copies an item's text, enabled and checked state to its drawn control.</summary>
        internal void UpdateItem(RibbonItem item)
        {
            Control control;
            if (!drawn.TryGetValue(item, out control))
            {
                return;
            }

            control.Text = item.Text;
            control.Enabled = item.Enabled;
            if (control is RadioButton)
            {
                ((RadioButton)control).Checked = ((RibbonCheckBox)item).Checked;
            }
            else if (control is CheckBox)
            {
                ((CheckBox)control).Checked = ((RibbonCheckBox)item).Checked;
            }
        }
    }
}
