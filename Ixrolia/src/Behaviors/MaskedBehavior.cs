using System.Linq;
using Xamarin.Forms;

namespace Ixrolia.Behaviors
{
    /// <summary>
    /// Formats an entry's text as it is typed: each 'X' of the Mask takes the next character
    /// typed, any other mask character is put in as it is (and is not taken as typed), and text past the mask is cut off.
    /// E.g. the mask "XXX XXX XX XX" turns "5551234567" into "555 123 45 67".
    /// </summary>
    public class MaskedBehavior : Behavior<Entry>
    {
        public string Mask { get; set; }

        protected override void OnAttachedTo(Entry entry)
        {
            base.OnAttachedTo(entry);
            entry.TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(entry);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(Mask) || string.IsNullOrEmpty(e.NewTextValue))
                return;

            var literals = Mask.Where(x => x != 'X').ToArray();
            var typed = new string(e.NewTextValue.Where(x => !literals.Contains(x)).ToArray());
            var formatted = string.Empty;
            var next = 0;

            foreach (var maskCharacter in Mask)
            {
                if (next >= typed.Length)
                    break;

                formatted += maskCharacter == 'X' ? typed[next++] : maskCharacter;
            }

            if (formatted != e.NewTextValue)
                ((Entry)sender).Text = formatted;
        }
    }
}
