// Stand-in for the maker's circular gauge control, which can't be had here. It draws no dial:
// it shows the Freq of its DataContext (the page's MonitorState) as text, by binding.
using System.Windows.Controls;
using System.Windows.Data;

namespace MPSCircularGauge
{
    public class CircularGaugeControl : ContentControl
    {
        public CircularGaugeControl()
        {
            TextBlock value = new TextBlock();
            value.SetBinding(TextBlock.TextProperty, new Binding("Freq"));
            Content = value;
        }
    }
}
