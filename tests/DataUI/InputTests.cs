/*
 * Tests the DataUI Input control and its word-matching autocomplete item. Key presses reach the
 * control's inner text box, the field named txt, through Control's protected OnKeyDown and
 * OnKeyUp, which are called by reflection; a private filter builder is reached the same way. Every
 * test but the last runs its body through Ui.Run and builds a fresh control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DataUI.InputData.AutoCompleteMenuNS;
using Xunit;

namespace NetSign.Tests.DataUI
{
    public class InputTests
    {
        /// <summary>
        /// Calls Control's non-public instance method of that name with one EventArgs. For a name
        /// Control does not declare, GetMethod returns null and the Invoke throws
        /// NullReferenceException.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs args)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
        }

        [Fact]
        public void PickingFromTheKeyValueListSetsTheSelectedItemAndRaisesListChange()
        {
            Ui.Run(() =>
            {
                using (var form = new Form())
                {
                    var input = new Input { InputType = Input.InputTypes.ListKeyValue };
                    form.Controls.Add(input);
                    form.Show();
                    input.FillKeyValueItems(new Dictionary<int, string> { { 7, "Tel Aviv court" }, { 9, "Haifa court" } });
                    ListChangedEventArgs changed = null;
                    // The handler is subscribed after the fill, so only a change raised by the
                    // keys is caught. If no change is raised, changed stays null and the NewIndex
                    // check throws.
                    input.EventListChange += (s, e) => changed = e;
                    var txt = Ui.Field<TextBox>(input, "txt");

                    Raise(txt, "OnKeyDown", new KeyEventArgs(Keys.F5));
                    Raise(txt, "OnKeyDown", new KeyEventArgs(Keys.Down));
                    // F5, one Down and Enter are expected to end on the second pair added, key 9.
                    // The test therefore relies on the list keeping the order in which the
                    // dictionary gave the pairs.
                    Raise(txt, "OnKeyDown", new KeyEventArgs(Keys.Enter));

                    Assert.Equal(new KeyValuePair<int, string>(9, "Haifa court"), input.SelectedKeyValueItem);
                    Assert.Equal(9, changed.NewIndex);
                    Assert.Equal("Haifa court", input.Text);
                }
            });
        }

        [Fact]
        public void FilePathKeepsThePathInValueAndDeleteClearsBoth()
        {
            Ui.Run(() =>
            {
                var input = new Input { InputType = Input.InputTypes.FilePath };
                // Value keeps the full path after Text changes, whereas for a Date input the next
                // test expects Text to be copied into Value.
                input.Value = "/tmp/report.pdf";
                input.Text = "report";
                Assert.Equal("/tmp/report.pdf", input.Value);

                bool validated = false;
                input.EventValidated += (s, e) => validated = true;
                // The Delete is raised on key up, not key down. It must raise EventValidated and
                // empty both Value and Text.
                Raise(Ui.Field<TextBox>(input, "txt"), "OnKeyUp", new KeyEventArgs(Keys.Delete));

                Assert.True(validated);
                Assert.Equal("", input.Value);
                Assert.Equal("", input.Text);
            });
        }

        [Fact]
        public void DateTextIsMirroredIntoValue()
        {
            Ui.Run(() =>
            {
                var input = new Input { InputType = Input.InputTypes.Date };
                input.Text = "01/02/25";
                Assert.Equal("01/02/25", input.Value);
            });
        }

        [Theory]
        [InlineData("pdf", "PDF files *.pdf|*.pdf")]
        [InlineData("jpg,png", "All files (*.jpg,*.png)|*.jpg;*.png")]
        [InlineData("doc,docx", "Micosoft Word files (*.doc,*.docx)|*.doc;*.docx")]
        [InlineData("*", "All files *.*|*.*")]
        public void FilePathFilterStringBuildsDialogFilters(string filter, string expected)
        {
            Ui.Run(() =>
            {
                var input = new Input { FilePathFilter = new[] { filter } };
                var result = typeof(Input).GetMethod("FilePathFilterString", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(input, null);
                // FilePathFilterString is private and takes no arguments, so it is invoked with
                // null. The rows show several extensions joined by commas in the label and by
                // semicolons in the pattern, and * giving all files.
                Assert.Equal(expected, result);
            });
        }

        [Fact]
        public void WordFilterNeedsEveryTypedWordInAnyOrderAndCase()
        {
            // With true, every typed word must occur in the text, in any order and ignoring case,
            // and empty input fits. With false, the single word court does not fit.
            var item = new SubstringWordsAutocompleteItem("Jerusalem District Court", true);
            Assert.True(item.Fits("court jeru"));
            Assert.True(item.Fits(""));
            Assert.False(item.Fits("haifa court"));
            Assert.False(new SubstringWordsAutocompleteItem("Jerusalem District Court", false).Fits("court"));
        }
    }
}
