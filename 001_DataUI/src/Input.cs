/*
 * Implements a WinForms compound input control: a caption label, a bordered text box, a separator,
 * an action button and an optional help icon, all laid out in a flow panel. Setting InputType,
 * Style, CaptionLength, TextLength, BorderVisible or ShowToolTipIcon calls DrawControl.
 * DrawControl measures the font, sizes the parts and the control, and picks the button icon;
 * Input_Paint then draws the white backing and the border around them. InputType decides what
 * clicks, keys and text changes do: show a month calendar for dates, an autocomplete list for
 * key/value items, or a file dialog and shell open for file paths. Value is kept apart from the
 * shown Text and is synced by the text handlers, while list picks go to SelectedKeyValueItem and
 * are reported through the Event* events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataUI;
using DataUI.InputData;
using DataUI.InputData.AutoCompleteMenuNS;

public class Input : UserControl
{
    #region EVENTS

    // Define a custom event key/value event
    public delegate void InputSimpleEventHandler(Object sender, EventArgs e);
    public delegate void InputKeyPressEventHandler(Object sender, KeyPressEventArgs e);
    public delegate void InputListChangeEventHandler(Object sender, ListChangedEventArgs e);

    /// <summary>
    /// Raised after a file is picked in the dialog or the file path is cleared.
    /// </summary>
    public event InputSimpleEventHandler EventValidated;
    public event InputKeyPressEventHandler EventKeyPress;
    /// <summary>
    /// Raised for Enter in the text box, before EventKeyPress, with the same event args.
    /// </summary>
    public event InputKeyPressEventHandler EventKeyPressReturn;
    /// <summary>
    /// Raised when an item is picked from the autocomplete list; the args carry the item's key as
    /// the new index.
    /// </summary>
    public event InputListChangeEventHandler EventListChange;

    #endregion

    #region ATTRIBUTES
    private string caption = "";
    /// <summary>
    /// Number of 'A' characters measured in the control font to size the label, so 12 gives the
    /// width of "AAAAAAAAAAAA".
    /// </summary>
    private int captionLength = 12;
    /// <summary>
    /// Number of 'A' characters measured to size the text box in single-line layouts.
    /// </summary>
    private int textLength = 20;
    /// <summary>
    /// Stored apart from the text box content: for file paths it holds the full path while the box
    /// shows only the file name.
    /// </summary>
    private string value = "";

    private InputStyle style = InputStyle.Normal;

    private bool borderVisible = true;
    private string waterMarkText = "";
    #endregion

    #region PROPERTIES
    private InputTypes inputType;
    public InputTypes InputType
    {
        get
        {
            return this.inputType;
        }
        set
        {
            this.inputType = value;
            // DrawControl below resets Multiline and sets it again from InputType, so both agree
            // after the redraw.
            this.txt.Multiline = value == InputTypes.TextArea;
            this.DrawControl();
        }
    }

    public string DataField { get; set; }

    [System.ComponentModel.DefaultValue(InputStyle.Normal)]
    public InputStyle Style
    {
        get
        {
            return this.style;
        }
        set
        {
            this.style = value;
            this.DrawControl();
        }
    }

    /// <summary>
    /// Only changes the label text; the label width stays fixed by CaptionLength.
    /// </summary>
    public string Caption
    {
        get
        {
            return this.caption;
        }
        set
        {
            this.caption = value;
            this.lbl.Text = value;
        }
    }

    public int CaptionLength
    {
        get
        {
            return this.captionLength;
        }
        set
        {
            this.captionLength = value;
            this.DrawControl();
        }
    }

    public int TextLength
    {
        get
        {
            return this.textLength;
        }
        set
        {
            this.textLength = value;
            this.DrawControl();
        }
    }

    /// <summary>
    /// Reads and writes the inner text box, so assigning it fires txt_TextChanged and may update
    /// Value there.
    /// </summary>
    public override string Text
    {
        get
        {
            return this.txt.Text;
        }
        set
        {
            this.txt.Text = value;
        }
    }

    /// <summary>
    /// A plain field; only the text, date, file and list handlers keep it in step with Text.
    /// </summary>
    public string Value
    {
        get
        {
            return this.value;
        }
        set
        {
            this.value = value;
        }
    }

    private bool readOnly;
    public bool ReadOnly
    {
        get
        {
            return this.readOnly;
        }
        set
        {
            this.readOnly = value;
            // SetUserInteraction forces the box read-only again for FilePath on every redraw.
            txt.ReadOnly = value;
        }
    }

    public bool BorderVisible
    {
        get
        {
            return this.borderVisible;
        }
        set
        {
            this.borderVisible = value;
            this.DrawControl();
        }
    }

    /// <summary>
    /// Forwarded straight to the inner text box, which draws the watermark itself.
    /// </summary>
    public string WaterMarkText
    {
        get
        {
            return this.txt.WaterMarkText;
        }
        set
        {
            this.txt.WaterMarkText = value;
        }
    }

    private bool showToolTipIcon;
    private InputToolTip toolTipWindow;

    public bool ShowToolTipIcon
    {
        get
        {
            return this.showToolTipIcon;
        }
        set
        {
            this.showToolTipIcon = value;
            this.DrawControl();
        }
    }

    /// <summary>
    /// Tracks whether the list was last toggled to shown; reset to false on selection and on refill
    /// so the next toggle shows it.
    /// </summary>
    private bool autocompleteMenuMainToggelVisible;
    /// <summary>
    /// Created lazily by the first date text change or button click, then reused.
    /// </summary>
    private InputMonthCalendar toolTipMonthCalendar;

    public string ToolTipText { get; set; }
    public KeyValuePair<int, string> SelectedKeyValueItem { get; set; }
    public string[] FilePathFilter { get; set; }
    public string FilePathTitle { get; set; }
    public bool FilePathMultiselect { get; set; }

    #endregion

    #region ENUM
    /// <summary>
    /// In the shown code only LabelHeader changes layout and painting; the other values keep the
    /// single-row layout.
    /// </summary>
    public enum InputStyle
    {
        Normal = 1,
        LabelHeader = 2, // Displays a label above the textbox
        TextAndIcon = 3,
        TextOnly = 4,
    }

    public enum InputTypes
    {
        Text = 0,
        TextArea,
        Date,
        ListKeyValue,
        ListValue,
        BoolCheckBox,
        FilePath
    }
    #endregion

    public Input()
    {
        this.InitializeComponent();
        // Filling the control lets DrawControl size the flow panel through the control's own size.
        this.flowPanel.Dock = DockStyle.Fill;
        this.DrawControl();
    }

    /// <summary>
    /// Releases the tooltip window and detaches the Selecting and DateSelected handlers when the
    /// object is finalized.
    /// </summary>
    ~Input()
    {
        if (this.toolTipWindow != null)
        {
            this.toolTipWindow.Dispose();
            this.toolTipWindow = null;
        }
        autocompleteMenuMain.Selecting -= this.autocompleteMenuMain_Selecting;

        if (toolTipMonthCalendar != null)
        {
            toolTipMonthCalendar.DateSelected -= this.toolTipMonthCalendar_DateSelected;
        }
    }

    private void toolTipMonthCalendar_DateSelected(object sender, DateRangeEventArgs e)
    {
        // Writes the picked start day as day/month/two-digit year; this fires txt_TextChanged,
        // which also sets Value before the next line does.
        Text = e.Start.ToString("dd/MM/yy");
        Value = Text;
    }

    /// <summary>
    /// Lays out every child from measured text widths and sets the control's own size, then
    /// refreshes the input mode and button icon. It runs after each layout-affecting property
    /// change, so it resets visibility, multiline and border flags first.
    /// </summary>
    private void DrawControl()
    {
        Font drawFont = this.Font;
        this.BackColor = Color.Transparent;

        this.btn.Visible = true;
        this.seperator.Visible = true;
        this.txt.Multiline = false;
        this.txt.AcceptsReturn = false;
        this.txt.BorderStyle = System.Windows.Forms.BorderStyle.None;

        // Widths come from measuring runs of 'A' rather than real text, so the layout does not
        // change as the user types.
        string labelFormat = string.Join("", Enumerable.Repeat('A', this.CaptionLength));
        string textboxFormat = string.Join("", Enumerable.Repeat('A', this.textLength));

        int TopMargin = 5;
        int BottomMargin = 5;
        int SeparatorMargins = 5;
        // Multiplied by SeparatorMargins in the width sum, adding 25 pixels with the tip icon
        // shown and 20 without.
        int LeftMargin = this.showToolTipIcon ? 5 : 4;

        Graphics g = this.CreateGraphics();

        this.tip.Visible = this.ShowToolTipIcon;
        int toolTipSize = this.ShowToolTipIcon ? this.tip.Width : 0;

        // Calculate required widths and heights
        int textboxWidth;
        int labelWidth;
        int textboxHeight;
        int textareaHeight;

        textboxWidth = (int)g.MeasureString(textboxFormat, drawFont).Width;
        labelWidth = (int)g.MeasureString(labelFormat, drawFont).Width;
        textboxHeight = txt.Height;
        textareaHeight = textboxHeight;

        // A text area fills the size the caller gives it, while every other type sizes the control
        // to its content.
        if (this.InputType == InputTypes.TextArea)
        {
            this.btn.Visible = false;
            this.seperator.Visible = false;
            this.tip.Visible = false;

            this.btn.Height = 0;
            this.tip.Height = 0;
            this.seperator.Width = 0;

            textboxWidth = this.Width - labelWidth - 3 * SeparatorMargins;
            // Example: a control 100 pixels tall gives a 90-pixel text area after the 5-pixel top
            // and bottom margins.
            textareaHeight = this.Height - BottomMargin - TopMargin;

            this.txt.BorderStyle = BorderStyle.FixedSingle;
            this.txt.Multiline = true;
            this.txt.AcceptsReturn = true;
        }
        else
        {
            this.Height = textboxHeight + BottomMargin + TopMargin;
            // Example: with labelWidth 100, textboxWidth 150, separator 15, button 30, no tip icon
            // and LeftMargin 4, Width becomes 100+150+15+30+0+20 = 315.
            this.Width = labelWidth + textboxWidth + this.seperator.Width + this.btn.Width + toolTipSize + LeftMargin * SeparatorMargins;
        }
        this.Invalidate();

        g.Dispose();

        lbl.Height = textboxHeight + BottomMargin;
        lbl.Width = labelWidth;

        txt.Width = textboxWidth;
        txt.Height = textareaHeight;

        var pad = this.seperator.Padding;
        pad.Top = TopMargin;
        this.seperator.Padding = pad;
        this.btn.Padding = pad;
        this.btn.Height = textboxHeight;
        // Keeps the button square at the text box height.
        this.btn.Width = this.btn.Height;

        this.tip.Margin = new Padding(4, 4, 4, 4);
        tip.Height = textboxHeight;
        tip.Width = this.btn.Height;

        if (this.InputType != InputTypes.TextArea)
        {
            // Repeated here so the sum uses the button width just set to the text box height
            // rather than the designer size.
            this.Width = labelWidth + textboxWidth + this.seperator.Width + this.btn.Width + toolTipSize + LeftMargin * SeparatorMargins;
            this.Height = textboxHeight + BottomMargin + TopMargin;
        }

        if (this.Style == InputStyle.LabelHeader)
        {
            // The text box takes over the caption's width, and the label spans the whole control,
            // leaving no room beside it in the flow panel.
            this.txt.Width = txt.Width + this.lbl.Width;
            this.lbl.Width = this.Width;
            this.lbl.Visible = true;

            if (this.InputType != InputTypes.TextArea)
            {
                // Adds the label row height on top of the single-row height.
                this.Height = lbl.Height + txt.Height + BottomMargin + TopMargin;
            }
        }

        // Keeps the drop-down list as wide as the text box it completes.
        autocompleteMenuMain.SetMenuWidth(txt.Width);

        this.SetUserInteraction();
        this.SetBtnIcon();

        this.Invalidate();

        if (this.RightToLeft == RightToLeft.Yes)
        {
            // A right-to-left control switches the current keyboard input language to the he-IL
            // culture.
            System.Windows.Forms.InputLanguage.CurrentInputLanguage =
                System.Windows.Forms.InputLanguage.FromCulture(CultureInfo.CreateSpecificCulture("he-IL"));
        }
    }

    #region Event Handlers
    private void Input_RightToLeftChanged(object sender, EventArgs e)
    {
        // Mirrors the direction to the flow panel so the children reverse order with the control.
        flowPanel.RightToLeft = this.RightToLeft;
        this.Invalidate();

        if (this.RightToLeft == RightToLeft.Yes)
        {
            System.Windows.Forms.InputLanguage.CurrentInputLanguage =
                System.Windows.Forms.InputLanguage.FromCulture(CultureInfo.CreateSpecificCulture("he-IL"));
        }
    }

    /// <summary>
    /// Paints a white block with an optional dark-gray border behind the text box, separator and
    /// button so they look like one field. Text areas are skipped because their text box draws its
    /// own FixedSingle border.
    /// </summary>
    private void Input_Paint(object sender, PaintEventArgs e)
    {
        if (this.InputType == InputTypes.TextArea)
        {
            return;
        }

        Color backColor = Color.White;
        Pen BorderPen = new Pen(backColor);
        this.btn.BackColor = backColor;
        this.txt.BackColor = backColor;

        BorderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
        Brush fill = BorderPen.Brush;

        int tbHeight = this.Height;
        int startTop = 0;

        if (this.Style == InputStyle.LabelHeader)
        {
            // Under LabelHeader the block starts below the label and covers only the text row plus
            // 10 pixels.
            startTop = lbl.Top + lbl.Height;
            tbHeight = txt.Height + 10;
        }

        if (this.RightToLeft == RightToLeft.Yes)
        {
            // In right-to-left layout the button sits leftmost, so the block starts 5 pixels left
            // of it.
            e.Graphics.FillRectangle(fill, new Rectangle(
                this.btn.Left - 5, startTop, (txt.Width + btn.Width + seperator.Width + 8),
                tbHeight));

            if (this.BorderVisible)
            {
                e.Graphics.DrawRectangle(Pens.DarkGray, this.btn.Left - 5, startTop,
                    (this.txt.Width + this.btn.Width + this.seperator.Width + 8),
                    tbHeight - 1);
            }
        }
        else
        {
            e.Graphics.FillRectangle(fill, new Rectangle(
                this.txt.Left, startTop, (txt.Width + btn.Width + seperator.Width + 3),
                tbHeight));

            if (this.BorderVisible)
            {
                e.Graphics.DrawRectangle(Pens.DarkGray, this.txt.Left, startTop,
                    (this.txt.Width + this.btn.Width + this.seperator.Width + 3),
                    tbHeight - 1);
            }
        }

        // The fill brush comes from the pen and both are disposed here after drawing.
        fill.Dispose();
        BorderPen.Dispose();

        this.txt.DrawWaterMark();
    }

    #region Helpers
    /// <summary>
    /// Only FilePath changes interaction: the box becomes read-only so the path is set through the
    /// dialog or cleared with Delete.
    /// </summary>
    private void SetUserInteraction()
    {
        switch (this.InputType)
        {
            case InputTypes.Text:
            case InputTypes.TextArea:
            case InputTypes.Date:
            case InputTypes.ListKeyValue:
            case InputTypes.ListValue:
            case InputTypes.BoolCheckBox:
                break;

            case InputTypes.FilePath:
                this.txt.ReadOnly = true;
                break;
        }
    }

    /// <summary>
    /// TextArea and BoolCheckBox have no case, so the button keeps whatever image it had.
    /// </summary>
    private void SetBtnIcon()
    {
        switch (this.InputType)
        {
            case InputTypes.ListKeyValue:
                this.btn.BackgroundImage = imgBtn.Images["List1.png"];
                break;
            case InputTypes.Date:
                this.btn.BackgroundImage = imgBtn.Images["cal1.png"];
                break;
            case InputTypes.Text:
                this.btn.BackgroundImage = imgBtn.Images["Text2.png"];
                break;
            case InputTypes.ListValue:
                this.btn.BackgroundImage = imgBtn.Images["List1.png"];
                break;
            case InputTypes.FilePath:
                this.btn.BackgroundImage = imgBtn.Images["Folder1.png"];
                break;
        }
    }
    #endregion

    #region Text Events
    /// <summary>
    /// Date text is re-masked and copied into Value on each change; list, checkbox and file types
    /// leave Value alone here. Other types copy the text.
    /// </summary>
    private void txt_TextChanged(object sender, EventArgs e)
    {
        switch (this.InputType)
        {
            case InputTypes.Date:
                if (toolTipMonthCalendar == null)
                {
                    // The calendar is bound to the text box, and its DateSelected handler writes
                    // the picked date back.
                    toolTipMonthCalendar = new InputMonthCalendar(txt);
                    toolTipMonthCalendar.DateSelected += toolTipMonthCalendar_DateSelected;
                }
                toolTipMonthCalendar.SetDateInputMask(this.txt);
                Value = this.txt.Text;
                break;
            case InputTypes.ListKeyValue:
                // do nothing
                break;
            case InputTypes.BoolCheckBox:
                // do nothing
                break;
            case InputTypes.FilePath:
                // do nothing
                break;
            default:
                Value = this.txt.Text;
                break;
        }

    }

    private void txt_KeyPress(object sender, KeyPressEventArgs e)
    {
        // A carriage return is the Enter key.
        if (e.KeyChar == '\r')
        {
            // Enter was pressed
            this.RaiseEventKeyPressReturn(e);
        }

        RaiseEventKeyPress(e);
    }

    /// <summary>
    /// Delete in a read-only file path box clears both path and text; every other type copies the
    /// text into Value on each key release.
    /// </summary>
    private void txt_KeyUp(object sender, KeyEventArgs e)
    {
        switch (this.InputType)
        {
            case InputTypes.FilePath:
                if (e.KeyCode == Keys.Delete)
                {
                    this.FilePathClear();
                    return;
                }
                break;

            default:
                this.Value = this.txt.Text;
                break;
        }
    }

    private void txt_Enter(object sender, EventArgs e)
    {
        switch (this.InputType)
        {
            case InputTypes.FilePath:
                // Selecting all on entry, and leaving Value unchanged, keeps the stored full path.
                this.txt.SelectAll();
                return;
        }

        Value = this.txt.Text;
    }

    /// <summary>
    /// A single click on a key/value box opens or closes its list, just like the button.
    /// </summary>
    private void txt_MouseClick(object sender, MouseEventArgs e)
    {
        switch (this.InputType)
        {
            case InputTypes.ListKeyValue:
                KeyValueVisibleListToggle();
                break;
        }
    }

    private void txt_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        switch (this.InputType)
        {
            case InputTypes.FilePath:
                FilePathMouseDouble();
                break;
            default:
                this.Value = this.txt.Text;
                break;
        }
    }

    #endregion

    #region Label Events
    /// <summary>
    /// Clicking the caption of a file path opens the stored file; for other types it only syncs
    /// Value.
    /// </summary>
    private void lbl_MouseClick(object sender, MouseEventArgs e)
    {
        switch (this.InputType)
        {
            case InputTypes.FilePath:
                FilePathOpenFileAsync();
                break;
            default:
                this.Value = this.txt.Text;
                break;
        }
    }

    #endregion

    /// <summary>
    /// The button opens the dialog, list or calendar that matches InputType; other types do nothing
    /// on click.
    /// </summary>
    private void btn_Click(object sender, EventArgs e)
    {
        switch (this.InputType)
        {
            case InputTypes.FilePath:
                FilePathSelectFile();
                break;
            case InputTypes.ListKeyValue:
                KeyValueVisibleListToggle();
                break;
            case InputTypes.Date:
                if (toolTipMonthCalendar == null)
                {
                    toolTipMonthCalendar = new InputMonthCalendar(txt);
                    toolTipMonthCalendar.DateSelected += toolTipMonthCalendar_DateSelected;
                }
                toolTipMonthCalendar.ShowMonthCalendar();
                break;
        }

    }

    /// <summary>
    /// If no hover has created the tooltip window yet, Show throws; the exception is caught and the
    /// tip button is written to Trace.
    /// </summary>
    private void tip_Click(object sender, EventArgs e)
    {
        try
        {
            toolTipWindow.Show(this.ToolTipText, this.tip);
        }
        catch (Exception)
        {
            Trace.WriteLine(this.tip);
        }
    }

    private void tip_MouseHover(object sender, EventArgs e)
    {

        // With the icon shown and no text set, no tooltip is created or shown.
        if (this.ShowToolTipIcon && string.IsNullOrEmpty(this.ToolTipText))
            return;

        if (this.toolTipWindow == null)
        {
            this.toolTipWindow = new InputToolTip();
        }

        this.toolTipWindow.SetToolTip(this.tip, this.ToolTipText);
        this.toolTipWindow.Show(this.ToolTipText, this.tip);

    }

    /// <summary>
    /// Stores the picked item's key and menu text and notifies listeners. Example: picking an item
    /// keyed 7 yields SelectedKeyValueItem (7, its text) and a ListChangedEventArgs of ItemChanged
    /// with index 7.
    /// </summary>
    private void autocompleteMenuMain_Selecting(object sender, DataUI.InputData.AutoCompleteMenuNS.SelectingEventArgs e)
    {
        autocompleteMenuMainToggelVisible = false;
        int key = e.Item.KeyInt;
        string value = e.Item.MenuText;

        this.SelectedKeyValueItem = new KeyValuePair<int, string>(key, value);

        this.RaiseEventListChange(new ListChangedEventArgs(ListChangedType.ItemChanged, key));
    }

    #region Public Methods

    public void TextSelectAll()
    {
        this.txt.SelectAll();
    }

    /// <summary>
    /// Replaces the autocomplete items with one entry per dictionary pair, carrying the key in
    /// KeyInt and the value as menu text. It also clears the current selection to the default pair
    /// (0, null). A null dictionary throws in the foreach.
    /// </summary>
    public void FillKeyValueItems(Dictionary<int, string> keyValueItems)
    {
        autocompleteMenuMainToggelVisible = false;

        #region AutocompleteMenuNS
        this.SelectedKeyValueItem = new KeyValuePair<int, string>();
        List<AutocompleteItem> items = new List<AutocompleteItem>();

        foreach (var item in keyValueItems)
        {
            items.Add(new SubstringWordsAutocompleteItem(item.Value, true)
            {
                KeyInt = item.Key,
                MenuText = item.Value
            });
        }

        this.autocompleteMenuMain.RightToLeft = this.RightToLeft;
        this.autocompleteMenuMain.AllowsTabKey = true;
        this.autocompleteMenuMain.AutoPopup = true;
        this.autocompleteMenuMain.MinFragmentLength = 1;
        this.autocompleteMenuMain.AppearInterval = 50;

        this.autocompleteMenuMain.SearchFullRange = true;
        this.autocompleteMenuMain.SetAutocompleteItems(items);
        // Removing before adding keeps exactly one Selecting subscription however often the list
        // is refilled.
        this.autocompleteMenuMain.Selecting -= this.autocompleteMenuMain_Selecting;
        this.autocompleteMenuMain.Selecting += this.autocompleteMenuMain_Selecting;
        #endregion
    }

    /// <summary>
    /// Alternates between showing and hiding on successive calls.
    /// </summary>
    public void KeyValueVisibleListToggle()
    {
        autocompleteMenuMainToggelVisible = !autocompleteMenuMainToggelVisible;

        if (autocompleteMenuMainToggelVisible)
        {
            this.KeyValueVisibleListShow(true);
        }
        else
        {
            this.KeyValueVisibleListShow(false);
        }
    }

    public void KeyValueVisibleListShow(bool isVisible)
    {
        #region AutocompleteMenuNS
        if (isVisible)
        {
            this.txt.Focus();
            // Focuses the text box and sends an F5 keystroke to it; hiding only refocuses the box.
            SendKeys.Send("{F5}");
        }
        else
        {
            this.txt.Focus();
        }
        #endregion
    }

    /// <summary>
    /// An empty box opens the file dialog; otherwise the stored file is opened.
    /// </summary>
    private void FilePathMouseDouble()
    {
        if (string.IsNullOrEmpty(this.Text))
        {
            FilePathSelectFile();
        }
        else
        {
            FilePathOpenFileAsync();
        }
    }

    /// <summary>
    /// The file name is read before disposing the dialog, and Cancel leaves Value and Text
    /// untouched. OpenFileDialog.FileName holds only the first selection when multiselect is on.
    /// </summary>
    private void FilePathSelectFile()
    {
        OpenFileDialog dialog = new OpenFileDialog();

        dialog.Multiselect = this.FilePathMultiselect;

        if (!string.IsNullOrEmpty(this.FilePathTitle))
        {
            dialog.Title = this.FilePathTitle;
        }

        if (this.FilePathFilter != null && this.FilePathFilter.Length > 0)
        {
            dialog.Filter = this.FilePathFilterString();
        }

        DialogResult result = dialog.ShowDialog();
        string fileName = dialog.FileName;
        dialog.Dispose();
        if (result == DialogResult.Cancel)
            return;

        this.Value = fileName;
        // Example: a path ending in report.pdf shows as "report" while Value keeps the full path.
        this.Text = Path.GetFileNameWithoutExtension(fileName);
        this.RaiseEventValidated();
    }

    /// <summary>
    /// Builds the dialog Filter string with one "label|patterns" pair per FilePathFilter entry,
    /// joined by "|". Example: "pdf" gives "PDF files *.pdf|*.pdf". "jpg,png" gives "All files
    /// (*.jpg,*.png)|*.jpg;*.png". "*" gives "All files *.*|*.*".
    /// </summary>
    private string FilePathFilterString()
    {
        List<string> filterString = new List<string>();

        foreach (string filter in this.FilePathFilter)
        {
            string msft = string.Format("*.{0}", filter.ToLower());
            string generic = string.Format("*.{0}", filter.ToLower());
            string type = filter.ToUpper();
            string[] customizedFilters = filter.Split(',');
            for (int i = 0; i < customizedFilters.Length; i++)
            {
                customizedFilters[i] = string.Format("*.{0}", customizedFilters[i].ToLower());
            }

            // Comma-separated entries show their patterns in parentheses and join them with
            // semicolons for matching.
            if (customizedFilters.Length > 1)
            {
                msft = string.Format("({0})", string.Join(",", customizedFilters));
                generic = string.Format("{0}", string.Join(";", customizedFilters));
            }

            if (filter.ToLower() == "doc,docx")
            {
                type = "Micosoft Word";
            }
            else if (filter.ToLower() == "*")
            {
                type = "All";
            }
            else if (customizedFilters.Length > 1)
            {
                type = "All";
            }

            filterString.Add(string.Format("{0} files {1}|{2}", type, msft, generic));
        }

        return string.Join("|", filterString.ToArray());
    }

    /// <summary>
    /// Returns quietly when Value is empty or names no existing file, and swallows any exception
    /// from Process.Start.
    /// </summary>
    public void FilePathOpenFileAsync()
    {
        try
        {
            if (string.IsNullOrEmpty(this.Value))
                return;

            FileInfo info = new FileInfo(this.Value);

            if (!info.Exists)
                return;

            Process.Start(info.FullName);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Raises EventValidated even when the path was already empty.
    /// </summary>
    public void FilePathClear()
    {
        this.Value = "";
        this.Text = "";
        this.RaiseEventValidated();
    }


    #endregion

    #region EventCallers

    /// <summary>
    /// Each Raise* method invokes its event only when it has subscribers, so firing with none does
    /// nothing.
    /// </summary>
    private void RaiseEventValidated()
        {
            if (this.EventValidated != null)
                this.EventValidated(this, new EventArgs());
        }

        private void RaiseEventKeyPress(KeyPressEventArgs e)
        {
            if (this.EventKeyPress != null)
                this.EventKeyPress(this, e);
        }

        private void RaiseEventKeyPressReturn(KeyPressEventArgs e)
        {
            if (this.EventKeyPressReturn != null)
                this.EventKeyPressReturn(this, e);
        }

        private void RaiseEventListChange(ListChangedEventArgs e)
        {
            if (this.EventListChange != null)
                this.EventListChange(this, e);
        }

        #endregion

    #region Overrides

    /// <summary>
    /// Example output: "Text = abc :: Value = abc".
    /// </summary>
    public override string ToString()
    {
        return string.Format("Text = {0} :: Value = {1}", Text, Value);
    }

    /// <summary>
    /// Also disposes the lazily created tooltip window and month calendar, which the designer
    /// container does not own.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        if (disposing && this.toolTipWindow != null)
        {
            this.toolTipWindow.Dispose();
        }
        if (disposing && this.toolTipMonthCalendar != null)
        {
            this.toolTipMonthCalendar.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion

    #endregion

    #region Component Designer generated code

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Text box extension that stores and draws the watermark text.
    /// </summary>
    private DataUI.InputData.TextBoxEX txt;
    private System.Windows.Forms.Label seperator;
    private System.Windows.Forms.Button btn;
    private System.Windows.Forms.Label lbl;
    private System.Windows.Forms.ImageList imgBtn;
    /// <summary>
    /// Holds lbl, txt, seperator, btn and tip in that order, which sets their left-to-right flow.
    /// </summary>
    private System.Windows.Forms.FlowLayoutPanel flowPanel;
    private System.Windows.Forms.Button tip;
    private DataUI.InputData.AutoCompleteMenuNS.AutocompleteMenu autocompleteMenuMain;

    /// <summary>
    /// Creates the child controls, wires their handlers and loads the button images whose keys
    /// SetBtnIcon looks up. It attaches the autocomplete menu to the text box, so the constructor
    /// must call it before DrawControl.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Input));
        this.txt = new DataUI.InputData.TextBoxEX();
        this.seperator = new System.Windows.Forms.Label();
        this.lbl = new System.Windows.Forms.Label();
        this.imgBtn = new System.Windows.Forms.ImageList(this.components);
        this.flowPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.btn = new System.Windows.Forms.Button();
        this.tip = new System.Windows.Forms.Button();
        this.autocompleteMenuMain = new DataUI.InputData.AutoCompleteMenuNS.AutocompleteMenu();
        this.flowPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // txt
        // 
        this.autocompleteMenuMain.SetAutocompleteMenu(this.txt, this.autocompleteMenuMain);
        this.txt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txt.Location = new System.Drawing.Point(64, 4);
        this.txt.Margin = new System.Windows.Forms.Padding(4, 4, 0, 4);
        this.txt.Name = "txt";
        this.txt.Size = new System.Drawing.Size(148, 27);
        this.txt.TabIndex = 0;
        this.txt.WaterMarkColor = System.Drawing.Color.Gray;
        this.txt.WaterMarkText = "";
        this.txt.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txt_MouseClick);
        this.txt.TextChanged += new System.EventHandler(this.txt_TextChanged);
        this.txt.Enter += new System.EventHandler(this.txt_Enter);
        this.txt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
        this.txt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_KeyUp);
        this.txt.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txt_MouseDoubleClick);
        // 
        // seperator
        // 
        this.seperator.AutoSize = true;
        this.seperator.BackColor = System.Drawing.Color.Transparent;
        this.seperator.Location = new System.Drawing.Point(212, 0);
        this.seperator.Margin = new System.Windows.Forms.Padding(0);
        this.seperator.Name = "seperator";
        this.seperator.Size = new System.Drawing.Size(15, 19);
        this.seperator.TabIndex = 1;
        this.seperator.Text = "|";
        // 
        // lbl
        // 
        this.lbl.BackColor = System.Drawing.Color.Transparent;
        this.lbl.Location = new System.Drawing.Point(4, 0);
        this.lbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.lbl.Name = "lbl";
        this.lbl.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
        this.lbl.Size = new System.Drawing.Size(52, 31);
        this.lbl.TabIndex = 3;
        this.lbl.Text = "label2";
        this.lbl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseClick);
        // 
        // imgBtn
        // 
        this.imgBtn.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgBtn.ImageStream")));
        this.imgBtn.TransparentColor = System.Drawing.Color.Transparent;
        this.imgBtn.Images.SetKeyName(0, "cal1.png");
        this.imgBtn.Images.SetKeyName(1, "date2.png");
        this.imgBtn.Images.SetKeyName(2, "date3.png");
        this.imgBtn.Images.SetKeyName(3, "folder1.png");
        this.imgBtn.Images.SetKeyName(4, "folder2.png");
        this.imgBtn.Images.SetKeyName(5, "folder3.png");
        this.imgBtn.Images.SetKeyName(6, "List1.png");
        this.imgBtn.Images.SetKeyName(7, "List2.png");
        this.imgBtn.Images.SetKeyName(8, "List3.png");
        this.imgBtn.Images.SetKeyName(9, "List4.png");
        this.imgBtn.Images.SetKeyName(10, "List5.png");
        this.imgBtn.Images.SetKeyName(11, "List6.png");
        this.imgBtn.Images.SetKeyName(12, "List7.png");
        this.imgBtn.Images.SetKeyName(13, "Text1.png");
        this.imgBtn.Images.SetKeyName(14, "Text2.png");
        this.imgBtn.Images.SetKeyName(15, "Text3.png");
        this.imgBtn.Images.SetKeyName(16, "Text4.png");
        this.imgBtn.Images.SetKeyName(17, "Text5.png");
        // 
        // flowPanel
        // 
        this.flowPanel.BackColor = System.Drawing.Color.Transparent;
        this.flowPanel.Controls.Add(this.lbl);
        this.flowPanel.Controls.Add(this.txt);
        this.flowPanel.Controls.Add(this.seperator);
        this.flowPanel.Controls.Add(this.btn);
        this.flowPanel.Controls.Add(this.tip);
        this.flowPanel.Location = new System.Drawing.Point(62, 21);
        this.flowPanel.Name = "flowPanel";
        this.flowPanel.Size = new System.Drawing.Size(542, 70);
        this.flowPanel.TabIndex = 4;
        // 
        // btn
        // 
        this.btn.BackColor = System.Drawing.SystemColors.Window;
        this.btn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn.BackgroundImage")));
        this.btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        this.btn.FlatAppearance.BorderSize = 0;
        this.btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btn.Location = new System.Drawing.Point(227, 4);
        this.btn.Margin = new System.Windows.Forms.Padding(0, 4, 4, 4);
        this.btn.Name = "btn";
        this.btn.Size = new System.Drawing.Size(37, 34);
        this.btn.TabIndex = 2;
        this.btn.TabStop = false;
        this.btn.UseVisualStyleBackColor = false;
        this.btn.Click += new System.EventHandler(this.btn_Click);
        // 
        // tip
        // 
        this.tip.BackColor = System.Drawing.Color.Transparent;
        this.tip.BackgroundImage = DataUI.Properties.Resources.Question16_1;
        this.tip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        this.tip.FlatAppearance.BorderSize = 0;
        this.tip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.tip.Location = new System.Drawing.Point(268, 4);
        this.tip.Margin = new System.Windows.Forms.Padding(0, 4, 4, 4);
        this.tip.Name = "tip";
        this.tip.Size = new System.Drawing.Size(37, 34);
        this.tip.TabIndex = 4;
        this.tip.TabStop = false;
        this.tip.UseVisualStyleBackColor = false;
        this.tip.Visible = false;
        this.tip.Click += new System.EventHandler(this.tip_Click);
        this.tip.MouseHover += new System.EventHandler(this.tip_MouseHover);
        // 
        // autocompleteMenuMain
        // 
        this.autocompleteMenuMain.AppearInterval = 100;
        this.autocompleteMenuMain.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.autocompleteMenuMain.ImageList = null;
        this.autocompleteMenuMain.Items = new string[0];
        this.autocompleteMenuMain.TargetControlWrapper = null;
        this.autocompleteMenuMain.Visible = false;
        // 
        // Input
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.Controls.Add(this.flowPanel);
        this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.Margin = new System.Windows.Forms.Padding(4);
        this.Name = "Input";
        this.Size = new System.Drawing.Size(696, 227);
        this.RightToLeftChanged += new System.EventHandler(this.Input_RightToLeftChanged);
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.Input_Paint);
        this.flowPanel.ResumeLayout(false);
        this.flowPanel.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}
