// Stand-in for SkySoftware.ShellObjects.ShellPopupNotification (served by no registry here): a small
// borderless window near the taskbar corner with a logo and a text, closing itself after a while.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SkySoftware.ShellObjects
{
    public class ShellPopupEventArgs : EventArgs
    {
    }

    public class ShellPopupMouseEventArgs : MouseEventArgs
    {
        public ShellPopupMouseEventArgs(MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
        }
    }

    public delegate void ShellPopupEventHandler(object sender, ShellPopupEventArgs e);

    public delegate void ShellPopupMouseEventHandler(object sender, ShellPopupMouseEventArgs e);

    public class ShellPopupNotification : Component
    {
        private const int ShowMilliseconds = 5000;

        public ShellPopupNotification()
        {
        }

        public ShellPopupNotification(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }

        public Bitmap LogoImage { get; set; }

        public bool ShowOptionsButton { get; set; }

        public string TextString { get; set; }

        /// <summary>Raised when the options button of a shown popup is clicked.</summary>
        public event ShellPopupEventHandler OptionsButtonClick;

        /// <summary>Raised when a mouse button is pressed on a shown popup (which then closes).</summary>
        public event ShellPopupMouseEventHandler MouseDown;

        /// <summary>Shows the popup with the current logo, text and options button.</summary>
        public void ShowPopup()
        {
            Form popup = new Form();
            popup.FormBorderStyle = FormBorderStyle.None;
            popup.ShowInTaskbar = false;
            popup.TopMost = true;
            popup.StartPosition = FormStartPosition.Manual;
            popup.BackColor = SystemColors.Info;
            popup.ClientSize = new Size(260, 90);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            popup.Location = new Point(area.Right - popup.Width - 8, area.Bottom - popup.Height - 8);
            popup.Paint += delegate(object sender, PaintEventArgs e)
            {
                e.Graphics.DrawRectangle(SystemPens.WindowFrame, 0, 0, popup.ClientSize.Width - 1, popup.ClientSize.Height - 1);
            };

            int textLeft = 8;
            if (LogoImage != null)
            {
                PictureBox logo = new PictureBox();
                logo.Image = LogoImage;
                logo.SizeMode = PictureBoxSizeMode.Zoom;
                logo.SetBounds(8, 8, 48, 48);
                popup.Controls.Add(logo);
                textLeft = 64;
            }
            Label text = new Label();
            text.Text = TextString;
            text.ForeColor = SystemColors.InfoText;
            text.SetBounds(textLeft, 8, popup.ClientSize.Width - textLeft - 8, 52);
            popup.Controls.Add(text);
            if (ShowOptionsButton)
            {
                Button options = new Button();
                options.Text = "Optionen...";
                options.SetBounds(popup.ClientSize.Width - 88, 62, 80, 24);
                options.Click += delegate
                {
                    if (OptionsButtonClick != null)
                        OptionsButtonClick(this, new ShellPopupEventArgs());
                };
                popup.Controls.Add(options);
            }

            MouseEventHandler pressed = delegate(object sender, MouseEventArgs e)
            {
                if (MouseDown != null)
                    MouseDown(this, new ShellPopupMouseEventArgs(e));
                popup.Close();
            };
            popup.MouseDown += pressed;
            foreach (Control c in popup.Controls)
            {
                if (!(c is Button))
                    c.MouseDown += pressed;
            }

            Timer timer = new Timer();
            timer.Interval = ShowMilliseconds;
            timer.Tick += delegate { popup.Close(); };
            popup.FormClosed += delegate { timer.Dispose(); };
            popup.Show();
            timer.Start();
        }
    }
}
