using System.Drawing;
using System.Windows.Forms;

namespace CyreZo
{
    /// <summary>
    /// A panel framed by a rounded border of the given curvature. The header properties
    /// keep the designer's values; no header is drawn.
    /// </summary>
    public class flexInfoArcPanel : Panel
    {
        public flexInfoArcPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            BorderWidth = 1;
            BorderColor = Color.Gray;
        }

        public float BorderWidth { get; set; }
        public Color BorderColor { get; set; }
        public int Curvature { get; set; }
        public bool ShowHeader { get; set; }
        public string HeaderCaptionText { get; set; }
        public Image HeaderCaptionImage { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(BorderColor, BorderWidth))
            using (System.Drawing.Drawing2D.GraphicsPath frame = MDIClientForm.RoundedRectangle(new RectangleF(BorderWidth / 2, BorderWidth / 2, Width - BorderWidth - 1, Height - BorderWidth - 1), 2 * Curvature))
                e.Graphics.DrawPath(pen, frame);
        }
    }
}
