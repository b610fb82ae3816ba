using System.Drawing;
using System.Windows.Forms;

namespace CyreZo
{
    /// <summary>
    /// A panel framed by a rounded border of the given curvature, with an optional header
    /// that shows an image and a caption.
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
            if (ShowHeader)
            {
                int left = 6;
                if (HeaderCaptionImage != null)
                {
                    e.Graphics.DrawImage(HeaderCaptionImage, left, 4, HeaderCaptionImage.Width, HeaderCaptionImage.Height);
                    left += HeaderCaptionImage.Width + 4;
                }
                TextRenderer.DrawText(e.Graphics, HeaderCaptionText, Font, new Point(left, 6), ForeColor);
                using (Pen pen = new Pen(BorderColor, BorderWidth))
                    e.Graphics.DrawLine(pen, 0, Font.Height + 12, Width, Font.Height + 12);
            }
            using (Pen pen = new Pen(BorderColor, BorderWidth))
            using (System.Drawing.Drawing2D.GraphicsPath frame = MDIClientForm.RoundedRectangle(new RectangleF(BorderWidth / 2, BorderWidth / 2, Width - BorderWidth - 1, Height - BorderWidth - 1), 2 * Curvature))
                e.Graphics.DrawPath(pen, frame);
        }
    }
}
