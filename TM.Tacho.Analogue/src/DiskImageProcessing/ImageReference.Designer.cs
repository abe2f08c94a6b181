using System.Resources;
namespace TM.Tacho.Analogue.DiskImageProcessing
{
	/// <summary>
	/// Summary description for ImageReference.
	/// </summary>
	public class ImageReference : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public ImageReference()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImageReference));
            this.picSymbolAvailable = new System.Windows.Forms.PictureBox();
            this.picSymbolE = new System.Windows.Forms.PictureBox();
            this.picSymbolRest = new System.Windows.Forms.PictureBox();
            this.picBackgroundTNT = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // picSymbolAvailable
            // 
            this.picSymbolAvailable.Image = ((System.Drawing.Image)(resources.GetObject("picSymbolAvailable.Image")));
            this.picSymbolAvailable.Location = new System.Drawing.Point(72, 24);
            this.picSymbolAvailable.Name = "picSymbolAvailable";
            this.picSymbolAvailable.TabIndex = 0;
            this.picSymbolAvailable.TabStop = false;
            // 
            // picSymbolE
            // 
            this.picSymbolE.Image = ((System.Drawing.Image)(resources.GetObject("picSymbolE.Image")));
            this.picSymbolE.Location = new System.Drawing.Point(192, 24);
            this.picSymbolE.Name = "picSymbolE";
            this.picSymbolE.TabIndex = 1;
            this.picSymbolE.TabStop = false;
            // 
            // picSymbolRest
            // 
            this.picSymbolRest.Image = ((System.Drawing.Image)(resources.GetObject("picSymbolRest.Image")));
            this.picSymbolRest.Location = new System.Drawing.Point(320, 24);
            this.picSymbolRest.Name = "picSymbolRest";
            this.picSymbolRest.TabIndex = 2;
            this.picSymbolRest.TabStop = false;
            // 
            // picBackgroundTNT
            // 
            this.picBackgroundTNT.Image = ((System.Drawing.Image)(resources.GetObject("picBackgroundTNT.Image")));
            this.picBackgroundTNT.Location = new System.Drawing.Point(40, 104);
            this.picBackgroundTNT.Name = "picBackgroundTNT";
            this.picBackgroundTNT.Size = new System.Drawing.Size(440, 96);
            this.picBackgroundTNT.TabIndex = 3;
            this.picBackgroundTNT.TabStop = false;
            // 
            // ImageReference
            // 
            this.Controls.Add(this.picBackgroundTNT);
            this.Controls.Add(this.picSymbolRest);
            this.Controls.Add(this.picSymbolE);
            this.Controls.Add(this.picSymbolAvailable);
            this.Name = "ImageReference";
            this.Size = new System.Drawing.Size(520, 240);
            this.ResumeLayout(false);

        }
		#endregion

		private System.Windows.Forms.PictureBox picSymbolAvailable;
		private System.Windows.Forms.PictureBox picSymbolE;
		private System.Windows.Forms.PictureBox picSymbolRest;
		private System.Windows.Forms.PictureBox picBackgroundTNT;
	}
}
