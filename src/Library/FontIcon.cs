/*
 * Draws a 32x32 bitmap holding the first letter of a name, centred in the given font at 20 pixels.
 * The caller owns the returned bitmap.
 */
using System.Drawing;

namespace Library
{
    public static class FontIcon
    {
        // A 32x32 icon: the name's first letter in the font.
        public static Bitmap Image(string name, string font)
        {
            // An empty name makes Substring throw ArgumentOutOfRangeException, and this method
            // leaves that exception to the caller.
            var letter = name.Substring(0, 1);
            var image = new Bitmap(32, 32);
            using (var graphics = Graphics.FromImage(image))
            using (var face = new Font(font, 20, GraphicsUnit.Pixel))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                graphics.DrawString(letter, face, Brushes.Black, new RectangleF(0, 0, 32, 32), format);
            }
            return image;
        }
    }
}
