using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CyreZo
{
    public enum MDIClientFormShape
    {
        Default,
        Shape_D
    }

    public enum MDIClientCaptionProperty
    {
        StaticDefault,
        Property_2
    }

    /// <summary>
    /// Base of the screens that the host shows as MDI children: a caption band (StaticDefault)
    /// above a client region, set off by ClientOffset from the form's edges, rectangular
    /// (Default) or with rounded corners (Shape_D). The frame is painted with the background,
    /// so that a screen may paint its own content in OnPaint.
    /// </summary>
    public class MDIClientForm : Form
    {
        public MDIClientForm()
        {
            ResizeRedraw = true;
            MdiClientFormShape = MDIClientFormShape.Default;
            MdiCaptionProperty = MDIClientCaptionProperty.StaticDefault;
            ClientRegionColor = Color.White;
            CaptionBackgroundColor = GUIFuncLib.ActiveSkin.COLORS_FILL_PANEL_HEADER_BACKGROUND;
            ClientCaptionFont = GUIFuncLib.ActiveSkin.FONTS_CAPTION_BOLD;
            CaptionText = "";
            CaptionTextColor = Color.Black;
        }

        public MDIClientFormShape MdiClientFormShape { get; set; }
        public MDIClientCaptionProperty MdiCaptionProperty { get; set; }
        public Color ClientRegionColor { get; set; }
        public Color CaptionBackgroundColor { get; set; }
        public int ClientOffset { get; set; }
        public Font ClientCaptionFont { get; set; }
        public string CaptionText { get; set; }
        public Color CaptionTextColor { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Rectangle region = new Rectangle(ClientOffset, ClientOffset, ClientSize.Width - 2 * ClientOffset, ClientSize.Height - 2 * ClientOffset);
            if (MdiCaptionProperty == MDIClientCaptionProperty.StaticDefault)
            {
                Rectangle caption = new Rectangle(region.X, region.Y, region.Width, ClientCaptionFont.Height + 10);
                using (Brush brush = new SolidBrush(CaptionBackgroundColor))
                    e.Graphics.FillRectangle(brush, caption);
                TextRenderer.DrawText(e.Graphics, CaptionText, ClientCaptionFont, new Point(caption.X + 8, caption.Y + 5), CaptionTextColor);
                region = Rectangle.FromLTRB(region.Left, caption.Bottom, region.Right, region.Bottom);
            }
            using (Brush brush = new SolidBrush(ClientRegionColor))
            {
                if (MdiClientFormShape == MDIClientFormShape.Shape_D)
                    using (GraphicsPath path = RoundedRectangle(region, 20))
                        e.Graphics.FillPath(brush, path);
                else
                    e.Graphics.FillRectangle(brush, region);
            }
        }

        /// <summary>
        /// The outline of a rectangle whose corners are arcs of the given diameter.
        /// </summary>
        internal static GraphicsPath RoundedRectangle(RectangleF bounds, float diameter)
        {
            GraphicsPath path = new GraphicsPath();
            diameter = System.Math.Max(1, System.Math.Min(diameter, System.Math.Min(bounds.Width, bounds.Height)));
            path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 180, 90);
            path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270, 90);
            path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0, 90);
            path.AddArc(bounds.Left, bounds.Bottom - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
