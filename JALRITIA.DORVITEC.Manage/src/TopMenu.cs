/*
 * Shows a top-menu item as an image that switches from its dark picture to its light picture while
 * the mouse is inside a hexagonal outline. The constructor loads both pictures from paths under
 * RuntimeValues.Home and takes the item's size from the dark one. SetLocation must run before hit
 * testing, because it builds the outline. OnMouseMove updates the highlight, and DrawImage paints
 * the matching picture.
 */
#region

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage.Runtime;

#endregion

namespace JALRITIA.DORVITEC.Manage
{
    internal class TopMenu
    {
        public TopMenu(string dark, string light, string menuId)
        {
            Dark = Image.FromFile(RuntimeValues.Home + dark);
            Light = Image.FromFile(RuntimeValues.Home + light);
            Width = Dark.Width;
            Height = Dark.Height;
            MenuId = menuId;
        }

        public Image Dark { get; private set; }
        public Image Light { get; private set; }

        public Point Location { get; private set; }

        public Point[] Rectangle { get; set; }

        public bool IsLight { get; private set; }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public SlideMenu SlidMenu { get; set; }
        public string MenuId { get; set; }


        /// <summary>
        /// Hit-tests against the polygon in Rectangle, which SetLocation builds or a caller
        /// assigns.
        /// </summary>
        private bool Contains(Point p)
        {
            var r = new GraphicsPath();
            r.AddPolygon(Rectangle);

            return (r.IsVisible(p));
        }


        /// <summary>
        /// Builds a hexagon inside the dark image's bounds, for example w=100, h=80 at (0,0) gives
        /// (25,0),(75,0),(100,40),(75,80),(25,80),(0,40).
        /// </summary>
        public void SetLocation(Point p)
        {
            Location = p;
            int w = Dark.Width;
            int h = Dark.Height;
            var p1 = new Point(p.X + w/4, p.Y);
            var p2 = new Point(p1.X + w/2, p1.Y);
            var p3 = new Point(p2.X + w/4, p2.Y + h/2);
            var p4 = new Point(p2.X, p2.Y + h);
            var p5 = new Point(p1.X, p1.Y + h);
            var p6 = new Point(p3.X - w, p3.Y);

            Rectangle = new[] {p1, p2, p3, p4, p5, p6};
        }

        private void DrawImage(Graphics g, Image image)
        {
            g.DrawImage(image, Location);
        }

        public void DrawImage(Graphics g)
        {
            if (IsLight)
            {
                DrawImage(g, Light);
                return;
            }

            DrawImage(g, Dark);
        }

        /// <summary>
        /// Returns true only when the highlight state changes, so callers repaint only on entry or
        /// exit.
        /// </summary>
        public bool OnMouseMove(Point p)
        {
            if (Contains(p))
            {
                if (!IsLight)
                {
                    IsLight = true;
                    return true;
                }
            }
            else if (IsLight)
            {
                IsLight = false;
                return true;
            }

            return false;
        }
    }
}
