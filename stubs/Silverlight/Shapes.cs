// Stand-in for Silverlight's System.Windows.Shapes: shapes with a fill and a stroke, drawn nowhere.
using System.Windows.Media;

namespace System.Windows.Shapes
{
    public class Shape : FrameworkElement
    {
        public Brush Fill { get; set; }
        public Brush Stroke { get; set; }
    }

    public class Ellipse : Shape { }

    public class Rectangle : Shape { }
}
