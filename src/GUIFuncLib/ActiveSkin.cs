using System.Drawing;

namespace GUIFuncLib
{
    /// <summary>
    /// The active skin: the fonts, colours and images of the plug-in's screens.
    /// </summary>
    public class ActiveSkin
    {
        public static readonly Font FONTS_DATA = new Font("Verdana", 9.75F);
        public static readonly Font FONTS_DATA_BOLD = new Font("Verdana", 9.75F, FontStyle.Bold);
        public static readonly Font FONTS_CAPTION_BOLD = new Font("Verdana", 14F, FontStyle.Bold);
        public static readonly Color COLORS_FILL_NEW_PANEL_BACKGROUND = Color.FromArgb(120, 150, 200);
        public static readonly Color COLORS_FILL_PANEL_HEADER_BACKGROUND = Color.FromArgb(221, 232, 246);

        /// <summary>
        /// The SMS picture: a blank placeholder, the skin's art is not here.
        /// </summary>
        public static readonly Image IMAGES_SMS1 = new Bitmap(56, 30);

        protected ActiveSkin()
        {
        }
    }
}
