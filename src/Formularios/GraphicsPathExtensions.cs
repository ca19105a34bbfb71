/*
 * Builds a rounded-rectangle outline on a GraphicsPath by adding one quarter-circle arc per
 * corner, going clockwise from the top-left.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SELRAZO.Formularios
{
    internal static class GraphicsPathExtensions
    {
        /// <summary>
        /// Adds a rectangle whose corners are rounded with the given radius.
        /// </summary>
        public static void AddRoundedRectangle(this GraphicsPath path, Rectangle rectangulo, int radio)
        {
            // Each corner arc sits in a square box twice the radius wide; radio 8 gives 16x16
            // boxes.
            int diametro = radio * 2;
            path.AddArc(rectangulo.X, rectangulo.Y, diametro, diametro, 180, 90);
            path.AddArc(rectangulo.Right - diametro, rectangulo.Y, diametro, diametro, 270, 90);
            path.AddArc(rectangulo.Right - diametro, rectangulo.Bottom - diametro, diametro, diametro, 0, 90);
            path.AddArc(rectangulo.X, rectangulo.Bottom - diametro, diametro, diametro, 90, 90);
            // Closing the figure adds the last straight edge.
            path.CloseFigure();
        }
    }
}
