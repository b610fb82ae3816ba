// Part of the host stand-in: the host's credentials dialog, asked for by ConfigConnectDialog.
using System.Drawing;
using System.Windows.Forms;

namespace CyreZo.Host
{
    /// <summary>
    /// A modal form with a profile name, prefilled as "My " plus the network type minus "Key", and
    /// unchecked Save and Set-as-default boxes.
    /// </summary>
    public class CredentialsDialog : Form
    {
        private readonly TextBox profileName = new TextBox { Bounds = new Rectangle(120, 12, 200, 24) };
        private readonly CheckBox save = new CheckBox { Text = "Save this profile", Bounds = new Rectangle(12, 44, 300, 24) };
        private readonly CheckBox setAsDefault = new CheckBox { Text = "Set it as the default profile", Bounds = new Rectangle(12, 72, 300, 24) };

        public CredentialsDialog(NetworkType networkType)
        {
            Text = "Connect via " + networkType;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(332, 144);
            profileName.Text = "My " + networkType.ToString().Replace("Key", "");
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(164, 106, 75, 28) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(245, 106, 75, 28) };
            Controls.AddRange(new Control[] { new Label { Text = "Profile name", Bounds = new Rectangle(12, 15, 100, 24) }, profileName, save, setAsDefault, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string ProfileName
        {
            get { return profileName.Text; }
        }

        public bool Save
        {
            get { return save.Checked; }
        }

        public bool SetAsDefault
        {
            get { return setAsDefault.Checked; }
        }
    }
}
