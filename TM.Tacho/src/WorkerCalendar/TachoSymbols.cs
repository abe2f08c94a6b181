using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace TM.Tacho.WorkerCalendar
{
    /// <summary>
    /// Control for containing the images for the tachograph activity symbols.
    /// </summary>
    public class TachoSymbols : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Initialises the module so that the tachograph symbol images get
        /// called only once
        /// </summary>
        public TachoSymbols()
        {
            InitializeComponent();

        }


        /// 
        /// Clean up any resources being used.
        /// 
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }


            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// 
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TachoSymbols));
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(8, 8);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(88, 40);
            this.pictureBox7.TabIndex = 0;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
            this.pictureBox8.Location = new System.Drawing.Point(8, 56);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(88, 40);
            this.pictureBox8.TabIndex = 1;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
            this.pictureBox9.Location = new System.Drawing.Point(8, 104);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(88, 40);
            this.pictureBox9.TabIndex = 2;
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox10
            // 
            this.pictureBox10.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox10.Image")));
            this.pictureBox10.Location = new System.Drawing.Point(8, 152);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(88, 40);
            this.pictureBox10.TabIndex = 3;
            this.pictureBox10.TabStop = false;
            // 
            // TachoSymbols
            // 
            this.Controls.Add(this.pictureBox10);
            this.Controls.Add(this.pictureBox9);
            this.Controls.Add(this.pictureBox8);
            this.Controls.Add(this.pictureBox7);
            this.Name = "TachoSymbols";
            this.Size = new System.Drawing.Size(104, 200);
            this.ResumeLayout(false);

        }
        #endregion



        /// <summary>
        /// Returns the driving symbol as an image
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Image GetSymbolDriving()
        {

            return pictureBox8.Image;
        }


        /// <summary>
        /// Returns the work symbol as an image
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Image GetSymbolWork()
        {

            return pictureBox7.Image;
        }

        /// <summary>
        /// Returns the rest symbol as an image
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Image GetSymbolRest()
        {

            return pictureBox9.Image;
        }


        /// <summary>
        /// Returns the available symbol as an image
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Image GetSymbolAvailable()
        {

            return pictureBox10.Image;
        }



    }
}
