// Compile stand-in for Divelements.SandRibbon, a commercial WPF ribbon control library that no
// registry serves: only the members the view model calls. It draws nothing; WPF does not run here.
using System.Collections.ObjectModel;

namespace Divelements.SandRibbon
{
    public class ComboBoxItem
    {
        public ComboBoxItem(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
    }

    public class ComboBox
    {
        private readonly Collection<ComboBoxItem> _items = new Collection<ComboBoxItem>();

        public Collection<ComboBoxItem> Items
        {
            get { return _items; }
        }

        public int SelectedIndex { get; set; }
    }
}
