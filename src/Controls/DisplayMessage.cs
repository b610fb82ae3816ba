/*
 * Shows a modal message dialog and returns the chosen answer. Show builds a fixed-size form with
 * the text in a label, an optional system icon at the left, and one button per answer of the given
 * MessageBoxButtons value. It then runs the form with ShowDialog and disposes it, which also frees
 * the icon bitmap.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CyreZo
{
    /// <summary>
    /// The plug-in's message box: a text, an optional icon and the buttons asked for.
    /// </summary>
    public class DisplayMessage : Form
    {
        /// <summary>
        /// The answers of each MessageBoxButtons value, in its order.
        /// </summary>
        private static readonly DialogResult[][] answers = {
            new[] { DialogResult.OK },
            new[] { DialogResult.OK, DialogResult.Cancel },
            new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore },
            new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
            new[] { DialogResult.Yes, DialogResult.No },
            new[] { DialogResult.Retry, DialogResult.Cancel }
        };

        private readonly Label messageLabel = new Label();

        private DisplayMessage(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Text = "CyreZo";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(400, 130);
            Font = GUIFuncLib.ActiveSkin.FONTS_DATA;
            if (icon != MessageBoxIcon.None)
            {
                // Every value other than Information, Error and Warning shows Question. Asterisk,
                // Hand, Stop and Exclamation share values with those three, so Asterisk gets the
                // Information icon.
                Icon systemIcon = icon == MessageBoxIcon.Information ? SystemIcons.Information
                    : icon == MessageBoxIcon.Error ? SystemIcons.Error
                    : icon == MessageBoxIcon.Warning ? SystemIcons.Warning : SystemIcons.Question;
                Bitmap iconImage = systemIcon.ToBitmap();
                PictureBox picture = new PictureBox { Image = iconImage, Bounds = new Rectangle(12, 12, 32, 32) };
                // Disposing a PictureBox leaves its Image alone, so the bitmap made above is
                // disposed here when the form disposes its controls.
                picture.Disposed += delegate { iconImage.Dispose(); };
                Controls.Add(picture);
            }
            messageLabel.Bounds = new Rectangle(56, 12, 332, 70);
            messageLabel.Text = text;
            Controls.Add(messageLabel);
            // Indexes answers by the enum's integer value, where OK is 0 and RetryCancel is 5; a
            // value beyond 5 throws IndexOutOfRangeException.
            DialogResult[] choices = answers[(int)buttons];
            for (int i = 0; i < choices.Length; i++)
            {
                // Buttons sit right-aligned in 92-pixel slots. With three answers in the 400-pixel
                // width they start at x 124, 216 and 308, and the last ends 8 pixels from the
                // edge. Each caption is the enum name, such as Retry.
                Button button = new Button { Text = choices[i].ToString(), DialogResult = choices[i], Bounds = new Rectangle(ClientSize.Width - (choices.Length - i) * 92, 92, 84, 28) };
                Controls.Add(button);
                if (i == 0)
                    AcceptButton = button;
            }
        }

        public static DialogResult Show(string text, IWin32Window owner, MessageBoxButtons buttons)
        {
            return Show(text, owner, buttons, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, IWin32Window owner, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (DisplayMessage message = new DisplayMessage(text, buttons, icon))
                return message.ShowDialog(owner);
        }
    }
}
