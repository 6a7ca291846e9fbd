// Stand-in for the host API's colour (Autodesk.Revit.DB.Color) and the extras of the material element
// (Material.Create, Color, Transparency: see Elements.cs). A material keeps them in the model file as the
// attributes Color="r,g,b" and Transparency="0".."100".
namespace Autodesk.Revit.DB
{
    public class Color
    {
        public Color(byte red, byte green, byte blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        public byte Red { get; set; }
        public byte Green { get; set; }
        public byte Blue { get; set; }
        public bool IsValid { get { return true; } }

        internal static Color Parse(string text)
        {
            if (string.IsNullOrEmpty(text)) return new Color(0, 0, 0);
            string[] c = text.Split(',');
            return new Color(byte.Parse(c[0]), byte.Parse(c[1]), byte.Parse(c[2]));
        }

        internal string Format() { return Red + "," + Green + "," + Blue; }
    }
}
