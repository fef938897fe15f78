// Stand-in for Silverlight's System.Windows.Media: colours and solid brushes. A colour reads as its
// name where it has one; the names come from System.Drawing's known colours.
using System.Linq;
using Known = System.Drawing.Color;

namespace System.Windows.Media
{
    public struct Color
    {
        uint argb;

        /// <summary>A colour name, or #AARRGGBB.</summary>
        internal static Color Parse(string text) => new Color
        {
            argb = text.StartsWith('#') ? Convert.ToUInt32(text[1..], 16) : (uint)Known.FromName(text).ToArgb()
        };

        /// <summary>
        /// A colour that matches a named System.Drawing colour reads as that name here, unlike
        /// Silverlight, which writes every colour as #AARRGGBB.
        /// </summary>
        public override string ToString()
        {
            uint value = argb;
            var known = Enum.GetValues<System.Drawing.KnownColor>().Select(Known.FromKnownColor)
                .FirstOrDefault(c => !c.IsSystemColor && (uint)c.ToArgb() == value);
            return known.IsEmpty ? "#" + value.ToString("X8") : known.Name;
        }
    }

    public static class Colors
    {
        public static Color Black => Color.Parse("Black");
        public static Color Purple => Color.Parse("Purple");
        public static Color White => Color.Parse("White");
        public static Color Yellow => Color.Parse("Yellow");
        public static Color Red => Color.Parse("Red");
        public static Color Green => Color.Parse("Green");
        public static Color Blue => Color.Parse("Blue");
        public static Color Orange => Color.Parse("Orange");
    }

    public abstract class Brush { }

    public class SolidColorBrush : Brush
    {
        readonly Color color;
        public SolidColorBrush(Color color) => this.color = color;
        public override string ToString() => color.ToString();
    }
}
