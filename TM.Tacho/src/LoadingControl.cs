/*
 * Shows a small image at the left and a message beside it on a light-orange panel with a darker
 * border. Changing the message triggers a repaint; with auto width on, painting widens the control
 * to fit the text.
 */
namespace TM.Tacho
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using VelvoVex;

    public class LoadingControl : UserControl
    {
        private PictureBox pictureLoading;
        private Container components;
        private string strLoadingMessage;
        private bool m_bAutoWidth;

        public LoadingControl()
        {
            this.strLoadingMessage = Language.GetText("strLoadingData", "LoadingData");
            this.m_bAutoWidth = true;
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ResourceManager manager = new ResourceManager(typeof(LoadingControl));
            this.pictureLoading = new PictureBox();
            base.SuspendLayout();
            this.pictureLoading.Image = (Image) manager.GetObject("pictureLoading.Image");
            this.pictureLoading.Location = new Point(10, 10);
            this.pictureLoading.Name = "pictureLoading";
            this.pictureLoading.Size = new Size(0x10, 0x10);
            this.pictureLoading.TabIndex = 0;
            this.pictureLoading.TabStop = false;
            base.BackColor = Color.FromArgb(0xff, 0xc0, 0x80);
            base.Controls.Add(this.pictureLoading);
            base.Name = "LoadingControl";
            base.Size = new Size(0xe0, 0x24);
            base.ResumeLayout(false);
        }

        public string LoadingMessage
        {
            get
            {
                return this.strLoadingMessage;
            }
            set
            {
                // Assigning the same text again skips the repaint.
                if (this.strLoadingMessage != value)
                {
                    this.strLoadingMessage = value;
                    this.Invalidate();
                }
            }
        }

        public bool AutoWidth
        {
            get
            {
                return this.m_bAutoWidth;
            }
            set
            {
                this.m_bAutoWidth = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            SizeF textSize = e.Graphics.MeasureString(this.LoadingMessage, this.Font);
            // The control only ever grows here, never shrinks. When it grows, this paint returns
            // without drawing anything.
            if (this.m_bAutoWidth)
            {
                // 46 is the text's left offset and 10 is the right margin. For example, text 120
                // wide needs 46 + 120 + 10 = 176.
                int requiredWidth = 0x2e + ((int) textSize.Width) + 10;
                if (this.Width < requiredWidth)
                {
                    this.Width = requiredWidth;
                    return;
                }
            }
            int controlWidth = this.Width;
            int height = this.Height;
            Pen pen = new Pen(ControlPaint.Dark(this.BackColor), 3f);
            e.Graphics.DrawRectangle(pen, 0, 0, controlWidth - 1, height - 1);
            // Centres the text vertically. At the default height of 36 with text 13 high, the top
            // is (36 - 13) / 2 = 11.
            int textTop = (height - ((int) textSize.Height)) / 2;
            SolidBrush brush = new SolidBrush(this.ForeColor);
            // The x position of 46 matches the offset used in the width calculation above.
            e.Graphics.DrawString(this.LoadingMessage, this.Font, brush, (float) 0x2e, (float) textTop);
        }
    }
}
