// Stand-in for DevComponents DotNetBar, a commercial Windows Forms control suite that is not served
// here: thin subclasses of the standard controls and tool-strip items with the members the forms
// set. Styling members are kept as plain properties; the row menu, the Import menu's Popup, the
// Start button's sub-items and the owner-drawn combo boxes work.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eBarType { StatusBar }

    public enum eButtonColor { OrangeWithBackground }

    public enum eCircularProgressType { Donut }

    public enum eCornerType { Square }

    public enum eDotNetBarStyle { OfficeXP, OfficeMobile2014, StyleManagerControlled }

    public enum eShortcut { F2 }

    public enum eStyle { OfficeMobile2014 }

    public class ElementStyle
    {
        public string Class { get; set; }

        public eCornerType CornerType { get; set; }
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        /// <summary>
        /// Text markup such as &lt;b&gt; is dropped; the plain text is shown.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value == null ? null : Regex.Replace(value, "<[^>]*>", string.Empty); }
        }
    }

    public class ButtonX : Button
    {
        private readonly ContextMenuStrip subItemsMenu = new ContextMenuStrip();
        private bool expandPressed;

        public ButtonX()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public eButtonColor ColorTable { get; set; }

        public eDotNetBarStyle Style { get; set; }

        public ToolStripItemCollection SubItems => subItemsMenu.Items;

        /// <summary>
        /// Width of the arrow at the right edge that opens the sub-items.
        /// </summary>
        public int SubItemsExpandWidth { get; set; }

        protected override void OnClick(EventArgs e)
        {
            if (expandPressed)
            {
                expandPressed = false;
                subItemsMenu.Show(this, 0, Height);
                return;
            }
            base.OnClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            expandPressed = SubItems.Count > 0 && e.X >= Width - SubItemsExpandWidth;
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (SubItems.Count == 0)
            {
                return;
            }
            var left = Width - SubItemsExpandWidth;
            var middle = Height / 2;
            var color = Enabled ? ForeColor : SystemColors.GrayText;
            using (var pen = new Pen(color))
            using (var brush = new SolidBrush(color))
            {
                pevent.Graphics.DrawLine(pen, left, 4, left, Height - 5);
                var center = left + SubItemsExpandWidth / 2;
                pevent.Graphics.FillPolygon(brush, new[] { new Point(center - 4, middle - 2), new Point(center + 4, middle - 2), new Point(center, middle + 2) });
            }
        }
    }

    public class BaseItem : ToolStripMenuItem
    {
    }

    public class ButtonItem : BaseItem
    {
        public bool AutoExpandOnClick { get; set; }

        public bool BeginGroup { get; set; }

        public Size FixedSize { get; set; }

        public bool FontBold { get; set; }

        public bool GlobalItem { get; set; }

        public Size ImageFixedSize { get; set; }

        public ToolStripItemCollection SubItems => DropDownItems;

        public Color SymbolColor { get; set; }

        /// <summary>
        /// Shows the sub-items as a menu at a point on the screen.
        /// </summary>
        public void Popup(Point position)
        {
            DropDown.Show(position);
        }
    }

    public class LabelItem : BaseItem
    {
    }

    public class Bar : ToolStrip, ISupportInitialize
    {
        public Bar()
        {
            GripStyle = ToolStripGripStyle.Hidden;
        }

        public bool AntiAlias { get; set; }

        public eBarType BarType { get; set; }

        public eDotNetBarStyle Style { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// Holds menus without being shown; SetContextMenuEx opens one on a right click.
    /// </summary>
    public class ContextMenuBar : Bar
    {
        public ContextMenuBar()
        {
            Visible = false;
        }

        public void SetContextMenuEx(Control control, ButtonItem menu)
        {
            control.MouseUp += (sender, e) =>
            {
                if (e.Button == MouseButtons.Right)
                {
                    menu.DropDown.Show(control, e.Location);
                }
            };
        }
    }

    public class StyleManager : Component
    {
        public StyleManager(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// ManagerStyle is only stored here. In DotNetBar, setting it restyles the application's
        /// styled controls.
        /// </summary>
        public eStyle ManagerStyle { get; set; }

        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }
}

namespace DevComponents.DotNetBar.Metro
{
    public class MetroForm : Form
    {
        /// <summary>
        /// The caption of this form is the standard Windows title bar, so CaptionFont is kept but
        /// never used. DotNetBar's MetroForm paints its own caption in this font.
        /// </summary>
        public Font CaptionFont { get; set; }

        public string TitleText
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public struct MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
            CanvasColor = canvasColor;
            BaseColor = baseColor;
        }

        public Color CanvasColor { get; }

        public Color BaseColor { get; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public object CheckValue { get; set; }

        public bool FocusCuesEnabled { get; set; }

        public eDotNetBarStyle Style { get; set; }
    }

    /// <summary>
    /// Shows a filled circle in ProgressColor while IsRunning.
    /// </summary>
    public class CircularProgress : Control
    {
        private bool isRunning;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public bool IsRunning
        {
            get { return isRunning; }
            set
            {
                isRunning = value;
                Invalidate();
            }
        }

        public eCircularProgressType ProgressBarType { get; set; }

        public Color ProgressColor { get; set; }

        public eDotNetBarStyle Style { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!isRunning)
            {
                return;
            }
            using (var brush = new SolidBrush(ProgressColor))
            {
                e.Graphics.FillEllipse(brush, 1, 1, Width - 3, Height - 3);
            }
        }
    }

    /// <summary>
    /// Draws its items itself. Its text stays in the window text colour: the colour the designer
    /// sets belongs to a DotNetBar style that the stand-in does not paint.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        public override Color ForeColor
        {
            get { return SystemColors.WindowText; }
            set { }
        }

        public eDotNetBarStyle Style { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                var color = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : SystemColors.WindowText;
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            base.OnDrawItem(e);
        }
    }

    public class ListViewEx : ListView
    {
        public ElementStyle Border { get; } = new ElementStyle();

        public Color DisabledBackColor { get; set; }
    }

    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();

        public Color DisabledBackColor { get; set; }

        public bool PreventEnterBeep { get; set; }

        public string WatermarkText { get; set; }
    }
}

namespace DevComponents.Editors
{
    public class InputButtonSettings
    {
        public DotNetBar.eShortcut Shortcut { get; set; }
    }

    public class IntegerInput : NumericUpDown
    {
        public DotNetBar.ElementStyle BackgroundStyle { get; } = new DotNetBar.ElementStyle();

        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();

        public int MinValue
        {
            get { return (int)Minimum; }
            set { Minimum = value; }
        }

        public bool ShowUpDown { get; set; }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = value; }
        }
    }
}
