using System;
using System.Linq;

namespace DataUI.InputData.AutoCompleteMenuNS
{
    /// <summary>
    /// One entry of an AutocompleteMenu: the text put into the box, the text shown in the list and a key.
    /// </summary>
    public class AutocompleteItem
    {
        public string Text { get; set; }
        public string MenuText { get; set; }
        public int KeyInt { get; set; }

        public AutocompleteItem(string text)
        {
            Text = text;
        }

        /// <summary>
        /// Whether the item is offered for the typed fragment: here, when its text starts with it.
        /// </summary>
        public virtual bool Fits(string fragment)
        {
            return Text.StartsWith(fragment, StringComparison.CurrentCultureIgnoreCase);
        }

        public override string ToString()
        {
            return MenuText ?? Text;
        }
    }

    /// <summary>
    /// Offered when every word of the fragment appears somewhere in the text, in any order.
    /// </summary>
    public class SubstringWordsAutocompleteItem : AutocompleteItem
    {
        private readonly StringComparison comparison;

        public SubstringWordsAutocompleteItem(string text, bool ignoreCase) : base(text)
        {
            comparison = ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;
        }

        public override bool Fits(string fragment)
        {
            return fragment.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .All(word => Text.IndexOf(word, comparison) >= 0);
        }
    }

    public class SelectingEventArgs : EventArgs
    {
        public AutocompleteItem Item { get; set; }
    }
}
