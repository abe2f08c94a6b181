/*
 * Windows Forms test screen for the last-card-download timestamp on a driver card. Each button
 * creates a fresh DriverSmartCard, connects, performs one read or write, closes the card and shows
 * the result or the formatted exception. A further button only converts the text box value into
 * the big-endian bytes that the write path uses. The file also declares plain field holders for
 * formatted card events, faults and specific conditions.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.Controls.MessageBox;
using VelvoVex.Zenvavia.TachoUtilities;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using TM.Objects.Tacho.EmployMap;
using TM.Tacho.EmploymentMap;


namespace TM.Tacho.Driver
{
	/// <summary>
	/// Summary description for frmTestCardWrite.
	/// </summary>
	public class frmTestCardWrite : System.Windows.Forms.Form
	{
		Linkage LINK;
		/// <summary>
		/// Replaced on every button click; no card object is kept between clicks.
		/// </summary>
		TM.Tacho.Driver.DriverSmartCard driverCard;
		private System.Windows.Forms.Button btnWriteDate;
		private System.Windows.Forms.Button btnGetDate;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox tbDateTime;
		private System.Windows.Forms.Button btnGetDriver;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private EmployMapCalendar employMapCalendar1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmTestCardWrite(Linkage link)
		{
			LINK = link;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnGetDate = new System.Windows.Forms.Button();
			this.btnWriteDate = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.tbDateTime = new System.Windows.Forms.TextBox();
			this.btnGetDriver = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.employMapCalendar1 = new TM.Tacho.EmploymentMap.EmployMapCalendar();
			this.SuspendLayout();
			// 
			// btnGetDate
			// 
			this.btnGetDate.Location = new System.Drawing.Point(24, 64);
			this.btnGetDate.Name = "btnGetDate";
			this.btnGetDate.TabIndex = 0;
			this.btnGetDate.Text = "Get Date";
			this.btnGetDate.Click += new System.EventHandler(this.btnGetDate_Click);
			// 
			// btnWriteDate
			// 
			this.btnWriteDate.Location = new System.Drawing.Point(24, 104);
			this.btnWriteDate.Name = "btnWriteDate";
			this.btnWriteDate.TabIndex = 1;
			this.btnWriteDate.Text = "Write Date";
			this.btnWriteDate.Click += new System.EventHandler(this.btnWriteDate_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(120, 104);
			this.button1.Name = "button1";
			this.button1.TabIndex = 2;
			this.button1.Text = "Set Date";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// tbDateTime
			// 
			this.tbDateTime.Location = new System.Drawing.Point(120, 72);
			this.tbDateTime.Name = "tbDateTime";
			this.tbDateTime.TabIndex = 3;
			this.tbDateTime.Text = "123456789";
			// 
			// btnGetDriver
			// 
			this.btnGetDriver.Location = new System.Drawing.Point(24, 200);
			this.btnGetDriver.Name = "btnGetDriver";
			this.btnGetDriver.TabIndex = 4;
			this.btnGetDriver.Text = "Get Date";
			this.btnGetDriver.Click += new System.EventHandler(this.btnGetDriver_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 23);
			this.label1.TabIndex = 5;
			this.label1.Text = "Last Card Download: not read";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 168);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(176, 23);
			this.label2.TabIndex = 6;
			this.label2.Text = "Driver Card Holder Identification";
			// 
			// employMapCalendar1
			// 
			this.employMapCalendar1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.employMapCalendar1.BackColor = System.Drawing.Color.White;
			this.employMapCalendar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.employMapCalendar1.Location = new System.Drawing.Point(272, 16);
			this.employMapCalendar1.Name = "employMapCalendar1";
			this.employMapCalendar1.ShowNextLink = true;
			this.employMapCalendar1.ShowPreviousLink = true;
			this.employMapCalendar1.Size = new System.Drawing.Size(408, 320);
			this.employMapCalendar1.TabIndex = 7;
			// 
			// frmTestCardWrite
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(696, 348);
			this.Controls.Add(this.employMapCalendar1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnGetDriver);
			this.Controls.Add(this.tbDateTime);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.btnWriteDate);
			this.Controls.Add(this.btnGetDate);
			this.Name = "frmTestCardWrite";
			this.Text = "frmTestCardWrite";
			this.Load += new System.EventHandler(this.frmTestCardWrite_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnGetDate_Click(object sender, System.EventArgs e)
		{
            try
            {
			// Connects before reading because GetLastCardDownload calls CheckConnected.
			driverCard = new Driver.DriverSmartCard(LINK);
			driverCard.CardConnect();
            DateTime dt;
            dt = driverCard.GetLastCardDownload();
			driverCard.Close();
			rrMessageBox.Show(dt.ToString());
            }
            catch (Exception ex)
            {
                rrMessageBox.Show(CommonFunctions.ExceptionToString(ex));
            }
		}

		private void btnWriteDate_Click(object sender, System.EventArgs e)
		{
            try
            {
			driverCard = new Driver.DriverSmartCard(LINK);
			driverCard.CardConnect();
			// Writes the current time, not the text box value.
			driverCard.writeLastCardDownload();
			driverCard.Close();
			rrMessageBox.Show("Write Succeeded");
            }
            catch (Exception ex)
            {
                rrMessageBox.Show(CommonFunctions.ExceptionToString(ex));
            }
		}

		/// <summary>
		/// Same most-significant-first packing as DriverSmartCard.IntToBytes, so the console output
		/// shows the bytes a write would produce.
		/// </summary>
		byte[] IntToBytes(UInt32 val)
		{
			return new byte[]{(byte)(val >> 24), (byte)(val >> 16), (byte)(val >> 8), (byte)val};
		}

		private void frmTestCardWrite_Load(object sender, System.EventArgs e)
		{
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Convert.ToUInt32 throws on text that is not a number or that is outside 0 to
				// 4294967295, and the catch below only logs the message. The default "123456789"
				// prints bytes 7, 91, 205 and 21.
				UInt32 val = Convert.ToUInt32(tbDateTime.Text);
				byte[] b = IntToBytes(val);
				Console.WriteLine("value: " + val.ToString());
				Console.WriteLine("byte 0: " + b[0].ToString());
				Console.WriteLine("byte 1: " + b[1].ToString());
				Console.WriteLine("byte 2: " + b[2].ToString());
				Console.WriteLine("byte 3: " + b[3].ToString());
				Console.WriteLine("end");
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		private void btnGetDriver_Click(object sender, System.EventArgs e)
		{
			DriverSmartCard card = new DriverSmartCard(LINK);
		}
	}

    // classes for formatting card-read data
    public class TMCardEvent {
        /// <summary>
        /// TMCardEvent and TMCardFault declare the same fields.
        /// </summary>
        public DateTime beginTime, endTime;
        public int eventFaultTypeCode;
        public int eventFaultTypeRange;
        public string vehCode;
        public int regNation;
        public string regNo;
    };

    public class TMCardFault {
        public DateTime beginTime, endTime;
        public int eventFaultTypeCode;
        public int eventFaultTypeRange;
        public string vehCode;
        public int regNation;
        public string regNo;
    };

    public class TMSpecificCondtion
    {
        public SpecificConditionType type;
        public DateTime t;
    };
}
