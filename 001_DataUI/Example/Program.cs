/*
 * Builds a window that stacks six Input controls, one per input type, above a label, and runs it.
 * Every Input writes its Validated and Enter-key events into that label, and the list Input also
 * writes its selection changes. Each handler overwrites the label, so it only ever shows the
 * latest event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DataUIExample
{
    /// <summary>
    /// One Input of each type on a window, and a label that shows what their events report.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment for its COM-based
        /// parts, such as common dialogs and the clipboard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Must run before any control is created, or visual styles are not applied to that
            // control.
            Application.EnableVisualStyles();
            var form = new Form { Text = "DataUI Input", Width = 760, Height = 520 };
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            var report = new Label { AutoSize = true, Text = "Events show here" };

            var text = new Input { Caption = "Text", InputType = Input.InputTypes.Text, WaterMarkText = "type and press Enter" };
            var area = new Input { Caption = "TextArea", Width = 600, Height = 80, InputType = Input.InputTypes.TextArea };
            var date = new Input { Caption = "Date", InputType = Input.InputTypes.Date };
            var list = new Input { Caption = "List", InputType = Input.InputTypes.ListKeyValue };
            list.FillKeyValueItems(new Dictionary<int, string> { { 1, "Tel Aviv court" }, { 2, "Haifa court" }, { 3, "Jerusalem district court" } });
            var file = new Input { Caption = "File", InputType = Input.InputTypes.FilePath, FilePathFilter = new[] { "pdf", "doc,docx", "*" } };
            var tip = new Input { Caption = "Tip", ShowToolTipIcon = true, ToolTipText = "A tool tip\\non two lines" };

            foreach (var input in new[] { text, area, date, list, file, tip })
            {
                input.EventValidated += (s, e) => report.Text = "EventValidated: " + s;
                input.EventKeyPressReturn += (s, e) => report.Text = "EventKeyPressReturn: " + s;
                panel.Controls.Add(input);
            }
            // Handled only for the list, and it reads the chosen item back through
            // SelectedKeyValueItem once the change has happened.
            list.EventListChange += (s, e) => report.Text = string.Format("EventListChange: key {0} ({1})", e.NewIndex, list.SelectedKeyValueItem.Value);
            panel.Controls.Add(report);
            form.Controls.Add(panel);
            Application.Run(form);
        }
    }
}
