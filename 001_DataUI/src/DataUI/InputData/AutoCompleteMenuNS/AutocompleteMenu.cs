/*
 * Shows a filtered list of AutocompleteItem entries under one text control and copies the picked
 * item's text into it. SetAutocompleteMenu hooks the control's text, key, preview-key and leave
 * events. Typing restarts a one-shot timer whose tick filters the items by the current fragment
 * and places the list on the control's form, while keys move through the list or pick from it.
 * SelectCurrent writes the text back under the selecting flag, so that write cannot start another
 * popup, and then raises Selecting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DataUI.InputData.AutoCompleteMenuNS
{
    /// <summary>
    /// A drop-down list under a text box. F5 lists every item, typing lists the items that fit the
    /// typed text, Up/Down move, Enter (Tab when allowed) or a click picks an item and raises Selecting.
    /// </summary>
    public class AutocompleteMenu : Component
    {
        private readonly ListBox list = new ListBox { Visible = false, IntegralHeight = false, Height = 150 };
        /// <summary>
        /// Delays the popup after typing. Each text change stops and restarts the timer, so the
        /// list shows only after a pause of AppearInterval milliseconds.
        /// </summary>
        private readonly Timer timer = new Timer();
        private List<AutocompleteItem> items = new List<AutocompleteItem>();
        private Control target;
        private bool selecting;

        public event EventHandler<SelectingEventArgs> Selecting;

        public int AppearInterval { get { return timer.Interval; } set { timer.Interval = value; } }
        public bool AllowsTabKey { get; set; }
        public bool AutoPopup { get; set; }
        public int MinFragmentLength { get; set; }
        public bool SearchFullRange { get; set; }
        public ImageList ImageList { get; set; }
        public object TargetControlWrapper { get; set; }
        public Font Font { get { return list.Font; } set { list.Font = value; } }
        public RightToLeft RightToLeft { get { return list.RightToLeft; } set { list.RightToLeft = value; } }
        public bool Visible { get { return list.Visible; } set { list.Visible = value; } }

        public string[] Items
        {
            get { return items.Select(i => i.Text).ToArray(); }
            // Replaces all items with plain prefix-matching ones, which drops any MenuText, KeyInt
            // or item subclass that was set before.
            set { items = value.Select(text => new AutocompleteItem(text)).ToList(); }
        }

        public AutocompleteMenu()
        {
            timer.Tick += (s, e) => { timer.Stop(); ShowItems(Fragment()); };
            list.MouseClick += (s, e) => SelectCurrent();
        }

        public void SetAutocompleteMenu(Control control, AutocompleteMenu menu)
        {
            // Only a call that names this menu attaches it, and the control becomes the single
            // target.
            if (menu != this)
                return;
            target = control;
            target.TextChanged += Target_TextChanged;
            target.KeyDown += Target_KeyDown;
            // Tab normally moves focus before KeyDown sees it. Marking it as an input key while
            // the list is open lets KeyDown pick an item with it.
            target.PreviewKeyDown += (s, e) => e.IsInputKey |= e.KeyCode == Keys.Tab && AllowsTabKey && Visible;
            // Hides the list when focus leaves, unless the mouse is over the list, so a click on
            // an item can still select it.
            target.Leave += (s, e) => { if (!list.Bounds.Contains(list.Parent?.PointToClient(Cursor.Position) ?? Point.Empty)) Visible = false; };
        }

        public void SetAutocompleteItems(IEnumerable<AutocompleteItem> newItems)
        {
            items = newItems.ToList();
        }

        public void SetMenuWidth(int width)
        {
            list.Width = width;
        }

        private string Fragment()
        {
            // The fragment is either the whole text or its last space-separated word. For "ab cd"
            // it is "cd"; for an empty text, or one ending in a space, it is empty.
            return SearchFullRange ? target.Text : target.Text.Split(' ').Last();
        }

        private void Target_TextChanged(object sender, EventArgs e)
        {
            timer.Stop();
            if (!selecting && AutoPopup && target.Focused && Fragment().Length >= MinFragmentLength)
                timer.Start();
        }

        private void Target_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                // An empty fragment fits every item, because StartsWith("") is true and the words
                // version has no words to test. So F5 lists them all.
                ShowItems("");
                e.SuppressKeyPress = true;
                return;
            }
            if (!Visible)
                return;

            switch (e.KeyCode)
            {
                case Keys.Down:
                    // Clamped, so Down on the last row and Up on the first row stay put.
                    list.SelectedIndex = Math.Min(list.SelectedIndex + 1, list.Items.Count - 1);
                    break;
                case Keys.Up:
                    list.SelectedIndex = Math.Max(list.SelectedIndex - 1, 0);
                    break;
                case Keys.Enter:
                    SelectCurrent();
                    break;
                case Keys.Tab:
                    if (AllowsTabKey)
                        SelectCurrent();
                    break;
                case Keys.Escape:
                    Visible = false;
                    break;
                default:
                    return;
            }
            e.SuppressKeyPress = true;
        }

        private void ShowItems(string fragment)
        {
            Form form = target.FindForm();
            if (form == null)
                return;
            list.Items.Clear();
            list.Items.AddRange(items.Where(i => i.Fits(fragment)).ToArray());
            if (list.Items.Count == 0)
            {
                Visible = false;
                return;
            }
            // The list lives on the target's form and is added only once. It is placed under the
            // target by converting the target's bottom-left corner through screen coordinates.
            if (list.Parent != form)
                form.Controls.Add(list);
            list.Location = form.PointToClient(target.PointToScreen(new Point(0, target.Height)));
            list.SelectedIndex = 0;
            list.BringToFront();
            Visible = true;
        }

        private void SelectCurrent()
        {
            var item = list.SelectedItem as AutocompleteItem;
            // Hidden before the null check, so Enter with nothing selected still closes the list.
            Visible = false;
            if (item == null)
                return;

            selecting = true;
            target.Text = item.Text;
            selecting = false;
            // Focus goes back to the target, because a mouse click on the list moves focus there.
            target.Focus();
            Selecting?.Invoke(this, new SelectingEventArgs { Item = item });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
                list.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
