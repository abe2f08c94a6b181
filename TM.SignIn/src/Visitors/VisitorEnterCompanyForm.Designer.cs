namespace TM.SignIn.Visitors
{
	using VelvoVex;
	using VelvoVex.Controls.Button;
	using VelvoVex.Controls.TextCtrl;
	using System.Drawing;
	using System.Windows.Forms;
	partial class VisitorEnterCompanyForm
	{
		private rrButton btnOK;
		private rrLabelBase lblTitle;
		private rrButton btnQ;
		private rrButton btnW;
		private rrButton btnE;
		private rrButton btnY;
		private rrButton btnT;
		private rrButton btnR;
		private rrButton btnO;
		private rrButton btnI;
		private rrButton btnU;
		private rrButton btnP;
		private rrButton btnSymbol1;
		private rrButton btnSpace;
		private rrButton btnC;
		private rrButton btnBackSpace;
		private rrButton btnSymbol3;
		private rrButton btnB;
		private rrButton btnX;
		private rrButton btnV;
		private rrButton btnN;
		private rrButton btnZ;
		private rrButton btnM;
		private rrButton btnD;
		private rrButton btnSymbol2;
		private rrButton btnL;
		private rrButton btnK;
		private rrButton btnG;
		private rrButton btnS;
		private rrButton btnF;
		private rrButton btnH;
		private rrButton btnA;
		private rrButton btnJ;
		private rrButton btnBack;
		private Panel panElectronic;
		private Panel panMechanical;
		private rrLabelBase lblCaption;
		private rrLabelBase lblCompanyName;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			btnOK = new rrButton();
			btnQ = new rrButton();
			lblTitle = new rrLabelBase();
			btnW = new rrButton();
			btnE = new rrButton();
			btnY = new rrButton();
			btnT = new rrButton();
			btnR = new rrButton();
			btnO = new rrButton();
			btnI = new rrButton();
			btnU = new rrButton();
			btnP = new rrButton();
			btnSymbol1 = new rrButton();
			panElectronic = new Panel();
			lblCompanyName = new rrLabelBase();
			btnA = new rrButton();
			btnS = new rrButton();
			btnD = new rrButton();
			btnF = new rrButton();
			btnG = new rrButton();
			btnH = new rrButton();
			btnJ = new rrButton();
			btnK = new rrButton();
			btnL = new rrButton();
			btnSymbol2 = new rrButton();
			btnZ = new rrButton();
			btnX = new rrButton();
			btnC = new rrButton();
			btnV = new rrButton();
			btnB = new rrButton();
			btnN = new rrButton();
			btnM = new rrButton();
			btnSymbol3 = new rrButton();
			btnBackSpace = new rrButton();
			btnSpace = new rrButton();
			lblCaption = new rrLabelBase();
			btnBack = new rrButton();
			panMechanical = new Panel();
			panElectronic.SuspendLayout();
			panMechanical.SuspendLayout();
			SuspendLayout();
			//
			// btnOK
			//
			this.btnOK.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnOK.ButtonColour = SystemColors.Control;
			this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOK.FlatAppearance.BorderSize = 0;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOK.Font = new System.Drawing.Font(k.bb(1712772896), 8.6F, System.Drawing.FontStyle.Bold);
			this.btnOK.FontAutoSize = true;
			this.btnOK.FontAutoSizePercentage = 20F;
			this.btnOK.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnOK.Location = new System.Drawing.Point(293, 112);
			this.btnOK.Name = k.bb(1712772099);
			this.btnOK.Size = new System.Drawing.Size(211, 43);
			this.btnOK.StGeorge = false;
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = k.bb(1712780342);
			this.btnOK.UseDefaultScheme = false;
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			// btnQ
			//
			this.btnQ.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnQ.ButtonColour = SystemColors.Control;
			this.btnQ.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnQ.FlatAppearance.BorderSize = 0;
			this.btnQ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnQ.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnQ.FontAutoSize = true;
			this.btnQ.FontAutoSizePercentage = 20.833F;
			this.btnQ.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnQ.Location = new System.Drawing.Point(19, 172);
			this.btnQ.Name = k.bb(1712769661);
			this.btnQ.Size = new System.Drawing.Size(58, 52);
			this.btnQ.StGeorge = false;
			this.btnQ.TabIndex = 3;
			this.btnQ.Text = k.bb(1712769640);
			this.btnQ.UseDefaultScheme = false;
			this.btnQ.UseVisualStyleBackColor = false;
			this.btnQ.Click += new System.EventHandler(this.btnQ_Click);
			//
			// lblTitle
			//
			this.lblTitle.Anchor =  (AnchorStyles. Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblTitle.BorderColour = System.Drawing.Color.FromArgb(((byte)127), ((byte)157), ((byte)185));
			this.lblTitle.Font = new System.Drawing.Font(k.bb(1712772896), 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
			this.lblTitle.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblTitle.Location = new System.Drawing.Point(10, 26);
			this.lblTitle.Name = k.bb(1712772544);
			this.lblTitle.Size = new System.Drawing.Size(780, 34);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = k.bb(1712782745);
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// btnW
			//
			this.btnW.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnW.ButtonColour = SystemColors.Control;
			this.btnW.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnW.FlatAppearance.BorderSize = 0;
			this.btnW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnW.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnW.FontAutoSize = true;
			this.btnW.FontAutoSizePercentage = 20.833F;
			this.btnW.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnW.Location = new System.Drawing.Point(86, 172);
			this.btnW.Name = k.bb(1712769717);
			this.btnW.Size = new System.Drawing.Size(58, 52);
			this.btnW.StGeorge = false;
			this.btnW.TabIndex = 4;
			this.btnW.Text = k.bb(1712769696);
			this.btnW.UseDefaultScheme = false;
			this.btnW.UseVisualStyleBackColor = false;
			this.btnW.Click += new System.EventHandler(this.btnW_Click);
			//
			// btnE
			//
			this.btnE.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnE.ButtonColour = SystemColors.Control;
			this.btnE.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnE.FlatAppearance.BorderSize = 0;
			this.btnE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnE.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnE.FontAutoSize = true;
			this.btnE.FontAutoSizePercentage = 20.833F;
			this.btnE.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnE.Location = new System.Drawing.Point(154, 172);
			this.btnE.Name = k.bb(1712769752);
			this.btnE.Size = new System.Drawing.Size(57, 52);
			this.btnE.StGeorge = false;
			this.btnE.TabIndex = 5;
			this.btnE.Text = k.bb(1712769751);
			this.btnE.UseDefaultScheme = false;
			this.btnE.UseVisualStyleBackColor = false;
			this.btnE.Click += new System.EventHandler(this.btnE_Click);
			//
			// btnY
			//
			this.btnY.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnY.ButtonColour = SystemColors.Control;
			this.btnY.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnY.FlatAppearance.BorderSize = 0;
			this.btnY.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnY.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnY.FontAutoSize = true;
			this.btnY.FontAutoSizePercentage = 20.833F;
			this.btnY.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnY.Location = new System.Drawing.Point(355, 172);
			this.btnY.Name = k.bb(1712769743);
			this.btnY.Size = new System.Drawing.Size(58, 52);
			this.btnY.StGeorge = false;
			this.btnY.TabIndex = 8;
			this.btnY.Text = k.bb(1712769786);
			this.btnY.UseDefaultScheme = false;
			this.btnY.UseVisualStyleBackColor = false;
			this.btnY.Click += new System.EventHandler(this.btnY_Click);
			//
			// btnT
			//
			this.btnT.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnT.ButtonColour = SystemColors.Control;
			this.btnT.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnT.FlatAppearance.BorderSize = 0;
			this.btnT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnT.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnT.FontAutoSize = true;
			this.btnT.FontAutoSizePercentage = 20.833F;
			this.btnT.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnT.Location = new System.Drawing.Point(288, 172);
			this.btnT.Name = k.bb(1712769778);
			this.btnT.Size = new System.Drawing.Size(58, 52);
			this.btnT.StGeorge = false;
			this.btnT.TabIndex = 7;
			this.btnT.Text = k.bb(1712769769);
			this.btnT.UseDefaultScheme = false;
			this.btnT.UseVisualStyleBackColor = false;
			this.btnT.Click += new System.EventHandler(this.btnT_Click);
			//
			// btnR
			//
			this.btnR.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnR.ButtonColour = SystemColors.Control;
			this.btnR.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnR.FlatAppearance.BorderSize = 0;
			this.btnR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnR.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnR.FontAutoSize = true;
			this.btnR.FontAutoSizePercentage = 20.833F;
			this.btnR.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnR.Location = new System.Drawing.Point(221, 172);
			this.btnR.Name = k.bb(1712769761);
			this.btnR.Size = new System.Drawing.Size(57, 52);
			this.btnR.StGeorge = false;
			this.btnR.TabIndex = 6;
			this.btnR.Text = k.bb(1712769308);
			this.btnR.UseDefaultScheme = false;
			this.btnR.UseVisualStyleBackColor = false;
			this.btnR.Click += new System.EventHandler(this.btnR_Click);
			//
			// btnO
			//
			this.btnO.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnO.ButtonColour = SystemColors.Control;
			this.btnO.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnO.FlatAppearance.BorderSize = 0;
			this.btnO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnO.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnO.FontAutoSize = true;
			this.btnO.FontAutoSizePercentage = 20.833F;
			this.btnO.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnO.Location = new System.Drawing.Point(557, 172);
			this.btnO.Name = k.bb(1712769300);
			this.btnO.Size = new System.Drawing.Size(57, 52);
			this.btnO.StGeorge = false;
			this.btnO.TabIndex = 11;
			this.btnO.Text = k.bb(1712769283);
			this.btnO.UseDefaultScheme = false;
			this.btnO.UseVisualStyleBackColor = false;
			this.btnO.Click += new System.EventHandler(this.btnO_Click);
			//
			// btnI
			//
			this.btnI.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnI.ButtonColour = SystemColors.Control;
			this.btnI.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnI.FlatAppearance.BorderSize = 0;
			this.btnI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnI.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnI.FontAutoSize = true;
			this.btnI.FontAutoSizePercentage = 20.833F;
			this.btnI.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnI.Location = new System.Drawing.Point(490, 172);
			this.btnI.Name = k.bb(1712769339);
			this.btnI.Size = new System.Drawing.Size(57, 52);
			this.btnI.StGeorge = false;
			this.btnI.TabIndex = 10;
			this.btnI.Text = k.bb(1712769334);
			this.btnI.UseDefaultScheme = false;
			this.btnI.UseVisualStyleBackColor = false;
			this.btnI.Click += new System.EventHandler(this.btnI_Click);
			//
			// btnU
			//
			this.btnU.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnU.ButtonColour = SystemColors.Control;
			this.btnU.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnU.FlatAppearance.BorderSize = 0;
			this.btnU.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnU.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnU.FontAutoSize = true;
			this.btnU.FontAutoSizePercentage = 20.833F;
			this.btnU.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnU.Location = new System.Drawing.Point(422, 172);
			this.btnU.Name = k.bb(1712769326);
			this.btnU.Size = new System.Drawing.Size(58, 52);
			this.btnU.StGeorge = false;
			this.btnU.TabIndex = 9;
			this.btnU.Text = k.bb(1712769317);
			this.btnU.UseDefaultScheme = false;
			this.btnU.UseVisualStyleBackColor = false;
			this.btnU.Click += new System.EventHandler(this.btnU_Click);
			//
			// btnP
			//
			this.btnP.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnP.ButtonColour = SystemColors.Control;
			this.btnP.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnP.FlatAppearance.BorderSize = 0;
			this.btnP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnP.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnP.FontAutoSize = true;
			this.btnP.FontAutoSizePercentage = 20.833F;
			this.btnP.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnP.Location = new System.Drawing.Point(624, 172);
			this.btnP.Name = k.bb(1712769373);
			this.btnP.Size = new System.Drawing.Size(58, 52);
			this.btnP.StGeorge = false;
			this.btnP.TabIndex = 14;
			this.btnP.Text = k.bb(1712769352);
			this.btnP.UseDefaultScheme = false;
			this.btnP.UseVisualStyleBackColor = false;
			this.btnP.Click += new System.EventHandler(this.btnP_Click);
			//
			// btnSymbol1
			//
			this.btnSymbol1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnSymbol1.ButtonColour = SystemColors.Control;
			this.btnSymbol1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSymbol1.FlatAppearance.BorderSize = 0;
			this.btnSymbol1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSymbol1.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnSymbol1.FontAutoSize = true;
			this.btnSymbol1.FontAutoSizePercentage = 20.833F;
			this.btnSymbol1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnSymbol1.Location = new System.Drawing.Point(691, 172);
			this.btnSymbol1.Name = k.bb(1712769344);
			this.btnSymbol1.Size = new System.Drawing.Size(58, 52);
			this.btnSymbol1.StGeorge = false;
			this.btnSymbol1.TabIndex = 13;
			this.btnSymbol1.Text = k.bb(1712773246);
			this.btnSymbol1.UseDefaultScheme = false;
			this.btnSymbol1.UseVisualStyleBackColor = false;
			this.btnSymbol1.Click += new System.EventHandler(this.btnSymbol1_Click);
			//
			// panElectronic
			//
			this.panElectronic.Controls.Add(lblCompanyName);
			this.panElectronic.Controls.Add(btnE);
			this.panElectronic.Controls.Add(btnOK);
			this.panElectronic.Controls.Add(lblTitle);
			this.panElectronic.Controls.Add(btnP);
			this.panElectronic.Controls.Add(btnSymbol1);
			this.panElectronic.Controls.Add(btnO);
			this.panElectronic.Controls.Add(btnI);
			this.panElectronic.Controls.Add(btnT);
			this.panElectronic.Controls.Add(btnW);
			this.panElectronic.Controls.Add(btnR);
			this.panElectronic.Controls.Add(btnY);
			this.panElectronic.Controls.Add(btnQ);
			this.panElectronic.Controls.Add(btnU);
			this.panElectronic.Controls.Add(btnA);
			this.panElectronic.Controls.Add(btnS);
			this.panElectronic.Controls.Add(btnD);
			this.panElectronic.Controls.Add(btnF);
			this.panElectronic.Controls.Add(btnG);
			this.panElectronic.Controls.Add(btnH);
			this.panElectronic.Controls.Add(btnJ);
			this.panElectronic.Controls.Add(btnK);
			this.panElectronic.Controls.Add(btnL);
			this.panElectronic.Controls.Add(btnSymbol2);
			this.panElectronic.Controls.Add(btnZ);
			this.panElectronic.Controls.Add(btnX);
			this.panElectronic.Controls.Add(btnC);
			this.panElectronic.Controls.Add(btnV);
			this.panElectronic.Controls.Add(btnB);
			this.panElectronic.Controls.Add(btnN);
			this.panElectronic.Controls.Add(btnM);
			this.panElectronic.Controls.Add(btnSymbol3);
			this.panElectronic.Controls.Add(btnBackSpace);
			this.panElectronic.Controls.Add(btnSpace);
			this.panElectronic.Location = new System.Drawing.Point(38, 52);
			this.panElectronic.Name = k.bb(1712769394);
			this.panElectronic.Size = new System.Drawing.Size(797, 422);
			this.panElectronic.TabIndex = 15;
			this.panElectronic.Paint += new PaintEventHandler(panElectronic_Paint);
			//
			// lblCompanyName
			//
			this.lblCompanyName.Border = true;
			this.lblCompanyName.BorderColour = System.Drawing.Color.FromArgb(((byte)127), ((byte)157), ((byte)185));
			this.lblCompanyName.Font = new System.Drawing.Font(k.bb(1712772896), 13.0F, System.Drawing.FontStyle.Bold);
			this.lblCompanyName.FontAutoSize = true;
			this.lblCompanyName.FontAutoSizePercentage = 50F;
			this.lblCompanyName.ForeColor = SystemColors.ControlText;
			this.lblCompanyName.Location = new System.Drawing.Point(144, 69);
			this.lblCompanyName.Name = k.bb(1712769424);
			this.lblCompanyName.Size = new System.Drawing.Size(509, 26);
			this.lblCompanyName.TabIndex = 15;
			this.lblCompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// btnA
			//
			this.btnA.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnA.ButtonColour = SystemColors.Control;
			this.btnA.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnA.FlatAppearance.BorderSize = 0;
			this.btnA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnA.Font = new System.Drawing.Font(k.bb(1712772896), 10.62483F, System.Drawing.FontStyle.Bold);
			this.btnA.FontAutoSize = true;
			this.btnA.FontAutoSizePercentage = 20.833F;
			this.btnA.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnA.Location = new System.Drawing.Point(58, 233);
			this.btnA.Name = k.bb(1712769410);
			this.btnA.Size = new System.Drawing.Size(57, 51);
			this.btnA.StGeorge = false;
			this.btnA.TabIndex = 16;
			this.btnA.Text = k.bb(1712769465);
			this.btnA.UseDefaultScheme = false;
			this.btnA.UseVisualStyleBackColor = false;
			this.btnA.Click += new System.EventHandler(this.btnA_Click);
			//
			// btnS
			//
			this.btnS.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnS.ButtonColour = SystemColors.Control;
			this.btnS.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnS.FlatAppearance.BorderSize = 0;
			this.btnS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnS.Font = new System.Drawing.Font(k.bb(1712772896), 10.62483F, System.Drawing.FontStyle.Bold);
			this.btnS.FontAutoSize = true;
			this.btnS.FontAutoSizePercentage = 20.833F;
			this.btnS.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnS.Location = new System.Drawing.Point(125, 233);
			this.btnS.Name = k.bb(1712769457);
			this.btnS.Size = new System.Drawing.Size(57, 51);
			this.btnS.StGeorge = false;
			this.btnS.TabIndex = 17;
			this.btnS.Text = k.bb(1712769452);
			this.btnS.UseDefaultScheme = false;
			this.btnS.UseVisualStyleBackColor = false;
			this.btnS.Click += new System.EventHandler(this.btnS_Click);
			//
			// btnD
			//
			this.btnD.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnD.ButtonColour = SystemColors.Control;
			this.btnD.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnD.FlatAppearance.BorderSize = 0;
			this.btnD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnD.Font = new System.Drawing.Font(k.bb(1712772896), 10.62483F, System.Drawing.FontStyle.Bold);
			this.btnD.FontAutoSize = true;
			this.btnD.FontAutoSizePercentage = 20.833F;
			this.btnD.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnD.Location = new System.Drawing.Point(192, 233);
			this.btnD.Name = k.bb(1712769444);
			this.btnD.Size = new System.Drawing.Size(58, 51);
			this.btnD.StGeorge = false;
			this.btnD.TabIndex = 18;
			this.btnD.Text = k.bb(1712769491);
			this.btnD.UseDefaultScheme = false;
			this.btnD.UseVisualStyleBackColor = false;
			this.btnD.Click += new System.EventHandler(this.btnD_Click);
			//
			// btnF
			//
			this.btnF.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnF.ButtonColour = SystemColors.Control;
			this.btnF.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnF.FlatAppearance.BorderSize = 0;
			this.btnF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnF.Font = new System.Drawing.Font(k.bb(1712772896), 10.62483F, System.Drawing.FontStyle.Bold);
			this.btnF.FontAutoSize = true;
			this.btnF.FontAutoSizePercentage = 20.833F;
			this.btnF.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnF.Location = new System.Drawing.Point(259, 233);
			this.btnF.Name = k.bb(1712769483);
			this.btnF.Size = new System.Drawing.Size(58, 51);
			this.btnF.StGeorge = false;
			this.btnF.TabIndex = 19;
			this.btnF.Text = k.bb(1712769478);
			this.btnF.UseDefaultScheme = false;
			this.btnF.UseVisualStyleBackColor = false;
			this.btnF.Click += new System.EventHandler(this.btnF_Click);
			//
			// btnG
			//
			this.btnG.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnG.ButtonColour = SystemColors.Control;
			this.btnG.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnG.FlatAppearance.BorderSize = 0;
			this.btnG.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnG.Font = new System.Drawing.Font(k.bb(1712772896), 10.62483F, System.Drawing.FontStyle.Bold);
			this.btnG.FontAutoSize = true;
			this.btnG.FontAutoSizePercentage = 20.833F;
			this.btnG.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnG.Location = new System.Drawing.Point(326, 233);
			this.btnG.Name = k.bb(1712769534);
			this.btnG.Size = new System.Drawing.Size(58, 51);
			this.btnG.StGeorge = false;
			this.btnG.TabIndex = 20;
			this.btnG.Text = k.bb(1712769525);
			this.btnG.UseDefaultScheme = false;
			this.btnG.UseVisualStyleBackColor = false;
			this.btnG.Click += new System.EventHandler(this.btnG_Click);
			//
			// btnH
			//
			this.btnH.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnH.ButtonColour = SystemColors.Control;
			this.btnH.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnH.FlatAppearance.BorderSize = 0;
			this.btnH.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnH.Font = new System.Drawing.Font(k.bb(1712772896), 10.62483F, System.Drawing.FontStyle.Bold);
			this.btnH.FontAutoSize = true;
			this.btnH.FontAutoSizePercentage = 20.833F;
			this.btnH.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnH.Location = new System.Drawing.Point(394, 233);
			this.btnH.Name = k.bb(1712769517);
			this.btnH.Size = new System.Drawing.Size(57, 51);
			this.btnH.StGeorge = false;
			this.btnH.TabIndex = 21;
			this.btnH.Text = k.bb(1712769048);
			this.btnH.UseDefaultScheme = false;
			this.btnH.UseVisualStyleBackColor = false;
			this.btnH.Click += new System.EventHandler(this.btnH_Click);
			//
			// btnJ
			//
			this.btnJ.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnJ.ButtonColour = SystemColors.Control;
			this.btnJ.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnJ.FlatAppearance.BorderSize = 0;
			this.btnJ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnJ.Font = new System.Drawing.Font(k.bb(1712772896), 10.62483F, System.Drawing.FontStyle.Bold);
			this.btnJ.FontAutoSize = true;
			this.btnJ.FontAutoSizePercentage = 20.833F;
			this.btnJ.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnJ.Location = new System.Drawing.Point(461, 233);
			this.btnJ.Name = k.bb(1712769040);
			this.btnJ.Size = new System.Drawing.Size(57, 51);
			this.btnJ.StGeorge = false;
			this.btnJ.TabIndex = 22;
			this.btnJ.Text = k.bb(1712769039);
			this.btnJ.UseDefaultScheme = false;
			this.btnJ.UseVisualStyleBackColor = false;
			this.btnJ.Click += new System.EventHandler(this.btnJ_Click);
			//
			// btnK
			//
			this.btnK.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnK.ButtonColour = SystemColors.Control;
			this.btnK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnK.FlatAppearance.BorderSize = 0;
			this.btnK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnK.Font = new System.Drawing.Font(k.bb(1712772896), 10.62483F, System.Drawing.FontStyle.Bold);
			this.btnK.FontAutoSize = true;
			this.btnK.FontAutoSizePercentage = 20.833F;
			this.btnK.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnK.Location = new System.Drawing.Point(528, 233);
			this.btnK.Name = k.bb(1712769031);
			this.btnK.Size = new System.Drawing.Size(58, 51);
			this.btnK.StGeorge = false;
			this.btnK.TabIndex = 23;
			this.btnK.Text = k.bb(1712769074);
			this.btnK.UseDefaultScheme = false;
			this.btnK.UseVisualStyleBackColor = false;
			this.btnK.Click += new System.EventHandler(this.btnK_Click);
			//
			// btnL
			//
			this.btnL.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnL.ButtonColour = SystemColors.Control;
			this.btnL.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnL.FlatAppearance.BorderSize = 0;
			this.btnL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnL.Font = new System.Drawing.Font(k.bb(1712772896), 10.62483F, System.Drawing.FontStyle.Bold);
			this.btnL.FontAutoSize = true;
			this.btnL.FontAutoSizePercentage = 20.833F;
			this.btnL.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnL.Location = new System.Drawing.Point(595, 233);
			this.btnL.Name = k.bb(1712769066);
			this.btnL.Size = new System.Drawing.Size(58, 51);
			this.btnL.StGeorge = false;
			this.btnL.TabIndex = 24;
			this.btnL.Text = k.bb(1712769057);
			this.btnL.UseDefaultScheme = false;
			this.btnL.UseVisualStyleBackColor = false;
			this.btnL.Click += new System.EventHandler(this.btnL_Click);
			//
			// btnSymbol2
			//
			this.btnSymbol2.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnSymbol2.ButtonColour = SystemColors.Control;
			this.btnSymbol2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSymbol2.FlatAppearance.BorderSize = 0;
			this.btnSymbol2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSymbol2.Font = new System.Drawing.Font(k.bb(1712772896), 10.62483F, System.Drawing.FontStyle.Bold);
			this.btnSymbol2.FontAutoSize = true;
			this.btnSymbol2.FontAutoSizePercentage = 20.833F;
			this.btnSymbol2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnSymbol2.Location = new System.Drawing.Point(662, 233);
			this.btnSymbol2.Name = k.bb(1712769113);
			this.btnSymbol2.Size = new System.Drawing.Size(58, 51);
			this.btnSymbol2.StGeorge = false;
			this.btnSymbol2.TabIndex = 25;
			this.btnSymbol2.Text = k.bb(1712769942);
			this.btnSymbol2.UseDefaultScheme = false;
			this.btnSymbol2.UseVisualStyleBackColor = false;
			this.btnSymbol2.Click += new System.EventHandler(this.btnSymbol2_Click);
			//
			// btnZ
			//
			this.btnZ.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnZ.ButtonColour = SystemColors.Control;
			this.btnZ.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnZ.FlatAppearance.BorderSize = 0;
			this.btnZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnZ.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnZ.FontAutoSize = true;
			this.btnZ.FontAutoSizePercentage = 20.833F;
			this.btnZ.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnZ.Location = new System.Drawing.Point(86, 293);
			this.btnZ.Name = k.bb(1712769096);
			this.btnZ.Size = new System.Drawing.Size(58, 52);
			this.btnZ.StGeorge = false;
			this.btnZ.TabIndex = 26;
			this.btnZ.Text = k.bb(1712769095);
			this.btnZ.UseDefaultScheme = false;
			this.btnZ.UseVisualStyleBackColor = false;
			this.btnZ.Click += new System.EventHandler(this.btnZ_Click);
			//
			// btnX
			//
			this.btnX.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnX.ButtonColour = SystemColors.Control;
			this.btnX.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnX.FlatAppearance.BorderSize = 0;
			this.btnX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnX.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnX.FontAutoSize = true;
			this.btnX.FontAutoSizePercentage = 20.833F;
			this.btnX.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnX.Location = new System.Drawing.Point(154, 293);
			this.btnX.Name = k.bb(1712769151);
			this.btnX.Size = new System.Drawing.Size(57, 52);
			this.btnX.StGeorge = false;
			this.btnX.TabIndex = 27;
			this.btnX.Text = k.bb(1712769130);
			this.btnX.UseDefaultScheme = false;
			this.btnX.UseVisualStyleBackColor = false;
			this.btnX.Click += new System.EventHandler(this.btnX_Click);
			//
			// btnC
			//
			this.btnC.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnC.ButtonColour = SystemColors.Control;
			this.btnC.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnC.FlatAppearance.BorderSize = 0;
			this.btnC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnC.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnC.FontAutoSize = true;
			this.btnC.FontAutoSizePercentage = 20.833F;
			this.btnC.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnC.Location = new System.Drawing.Point(221, 293);
			this.btnC.Name = k.bb(1712769122);
			this.btnC.Size = new System.Drawing.Size(57, 52);
			this.btnC.StGeorge = false;
			this.btnC.TabIndex = 28;
			this.btnC.Text = k.bb(1712769177);
			this.btnC.UseDefaultScheme = false;
			this.btnC.UseVisualStyleBackColor = false;
			this.btnC.Click += new System.EventHandler(this.btnC_Click);
			//
			// btnV
			//
			this.btnV.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnV.ButtonColour = SystemColors.Control;
			this.btnV.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnV.FlatAppearance.BorderSize = 0;
			this.btnV.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnV.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnV.FontAutoSize = true;
			this.btnV.FontAutoSizePercentage = 20.833F;
			this.btnV.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnV.Location = new System.Drawing.Point(288, 293);
			this.btnV.Name = k.bb(1712769169);
			this.btnV.Size = new System.Drawing.Size(58, 52);
			this.btnV.StGeorge = false;
			this.btnV.TabIndex = 29;
			this.btnV.Text = k.bb(1712769164);
			this.btnV.UseDefaultScheme = false;
			this.btnV.UseVisualStyleBackColor = false;
			this.btnV.Click += new System.EventHandler(this.btnV_Click);
			//
			// btnB
			//
			this.btnB.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnB.ButtonColour = SystemColors.Control;
			this.btnB.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnB.FlatAppearance.BorderSize = 0;
			this.btnB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnB.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnB.FontAutoSize = true;
			this.btnB.FontAutoSizePercentage = 20.833F;
			this.btnB.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnB.Location = new System.Drawing.Point(355, 293);
			this.btnB.Name = k.bb(1712769156);
			this.btnB.Size = new System.Drawing.Size(58, 52);
			this.btnB.StGeorge = false;
			this.btnB.TabIndex = 30;
			this.btnB.Text = k.bb(1712769203);
			this.btnB.UseDefaultScheme = false;
			this.btnB.UseVisualStyleBackColor = false;
			this.btnB.Click += new System.EventHandler(this.btnB_Click);
			//
			// btnN
			//
			this.btnN.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnN.ButtonColour = SystemColors.Control;
			this.btnN.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnN.FlatAppearance.BorderSize = 0;
			this.btnN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnN.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnN.FontAutoSize = true;
			this.btnN.FontAutoSizePercentage = 20.833F;
			this.btnN.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnN.Location = new System.Drawing.Point(422, 293);
			this.btnN.Name = k.bb(1712769195);
			this.btnN.Size = new System.Drawing.Size(58, 52);
			this.btnN.StGeorge = false;
			this.btnN.TabIndex = 31;
			this.btnN.Text = k.bb(1712769190);
			this.btnN.UseDefaultScheme = false;
			this.btnN.UseVisualStyleBackColor = false;
			this.btnN.Click += new System.EventHandler(this.btnN_Click);
			//
			// btnM
			//
			this.btnM.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnM.ButtonColour = SystemColors.Control;
			this.btnM.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnM.FlatAppearance.BorderSize = 0;
			this.btnM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnM.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnM.FontAutoSize = true;
			this.btnM.FontAutoSizePercentage = 20.833F;
			this.btnM.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnM.Location = new System.Drawing.Point(490, 293);
			this.btnM.Name = k.bb(1712769246);
			this.btnM.Size = new System.Drawing.Size(57, 52);
			this.btnM.StGeorge = false;
			this.btnM.TabIndex = 32;
			this.btnM.Text = k.bb(1712769237);
			this.btnM.UseDefaultScheme = false;
			this.btnM.UseVisualStyleBackColor = false;
			this.btnM.Click += new System.EventHandler(this.btnM_Click);
			//
			// btnSymbol3
			//
			this.btnSymbol3.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnSymbol3.ButtonColour = SystemColors.Control;
			this.btnSymbol3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSymbol3.FlatAppearance.BorderSize = 0;
			this.btnSymbol3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSymbol3.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnSymbol3.FontAutoSize = true;
			this.btnSymbol3.FontAutoSizePercentage = 20.833F;
			this.btnSymbol3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnSymbol3.Location = new System.Drawing.Point(557, 293);
			this.btnSymbol3.Name = k.bb(1712769229);
			this.btnSymbol3.Size = new System.Drawing.Size(57, 52);
			this.btnSymbol3.StGeorge = false;
			this.btnSymbol3.TabIndex = 33;
			this.btnSymbol3.Text = k.bb(1712769278);
			this.btnSymbol3.UseDefaultScheme = false;
			this.btnSymbol3.UseVisualStyleBackColor = false;
			this.btnSymbol3.Click += new System.EventHandler(this.btnSymbol3_Click);
			//
			// btnBackSpace
			//
			this.btnBackSpace.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnBackSpace.ButtonColour = SystemColors.Control;
			this.btnBackSpace.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnBackSpace.FlatAppearance.BorderSize = 0;
			this.btnBackSpace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBackSpace.Font = new System.Drawing.Font(k.bb(1712772896), 10.83316F, System.Drawing.FontStyle.Bold);
			this.btnBackSpace.FontAutoSize = true;
			this.btnBackSpace.FontAutoSizePercentage = 20.833F;
			this.btnBackSpace.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnBackSpace.Location = new System.Drawing.Point(624, 293);
			this.btnBackSpace.Name = k.bb(1712769270);
			this.btnBackSpace.Size = new System.Drawing.Size(58, 52);
			this.btnBackSpace.StGeorge = false;
			this.btnBackSpace.TabIndex = 34;
			this.btnBackSpace.Text = k.bb(1712769251);
			this.btnBackSpace.UseDefaultScheme = false;
			this.btnBackSpace.UseVisualStyleBackColor = false;
			this.btnBackSpace.Click += new System.EventHandler(this.btnBackSpace_Click);
			//
			// btnSpace
			//
			this.btnSpace.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnSpace.ButtonColour = SystemColors.Control;
			this.btnSpace.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSpace.FlatAppearance.BorderSize = 0;
			this.btnSpace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSpace.Font = new System.Drawing.Font(k.bb(1712781081), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
			this.btnSpace.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnSpace.Location = new System.Drawing.Point(173, 353);
			this.btnSpace.Name = k.bb(1712781060);
			this.btnSpace.Size = new System.Drawing.Size(422, 52);
			this.btnSpace.StGeorge = false;
			this.btnSpace.TabIndex = 35;
			this.btnSpace.UseDefaultScheme = false;
			this.btnSpace.UseVisualStyleBackColor = false;
			this.btnSpace.Click += new System.EventHandler(this.btnSpace_Click);
			//
			// lblCaption
			//
			this.lblCaption.Anchor =  (AnchorStyles. Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblCaption.BorderColour = System.Drawing.Color.FromArgb(((byte)127), ((byte)157), ((byte)185));
			this.lblCaption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCaption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblCaption.Font = new System.Drawing.Font(k.bb(1712781081), 12.0F, System.Drawing.FontStyle.Bold);
			this.lblCaption.ForeColor = SystemColors.ControlText;
			this.lblCaption.Location = new System.Drawing.Point(120, 96);
			this.lblCaption.Name = k.bb(1712781111);
			this.lblCaption.Size = new System.Drawing.Size(424, 24);
			this.lblCaption.TabIndex = 36;
			this.lblCaption.Text = k.bb(1712769632);
			this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// btnBack
			//
			this.btnBack.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnBack.ButtonColour = SystemColors.Control;
			this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnBack.FlatAppearance.BorderSize = 0;
			this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBack.Font = new System.Drawing.Font(k.bb(1712772896), 8.4F, System.Drawing.FontStyle.Bold);
			this.btnBack.FontAutoSize = true;
			this.btnBack.FontAutoSizePercentage = 40F;
			this.btnBack.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnBack.Location = new System.Drawing.Point(10, 9);
			this.btnBack.Name = k.bb(1712771915);
			this.btnBack.Size = new System.Drawing.Size(120, 21);
			this.btnBack.StGeorge = false;
			this.btnBack.TabIndex = 16;
			this.btnBack.Text = k.bb(1712771963);
			this.btnBack.UseDefaultScheme = false;
			this.btnBack.UseVisualStyleBackColor = false;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			//
			// panMechanical
			//
			this.panMechanical.Controls.Add(btnBack);
			this.panMechanical.Dock = DockStyle.Top;
			this.panMechanical.Location = new System.Drawing.Point(0, 0);
			this.panMechanical.Name = k.bb(1712772894);
			this.panMechanical.Size = new System.Drawing.Size(932, 39);
			this.panMechanical.TabIndex = 17;
			//
			// VisitorEnterCompanyForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(932, 508);
			this.Controls.Add(panMechanical);
			this.Controls.Add(panElectronic);
			this.MinimumSize = new System.Drawing.Size(312, 440);
			this.Name = k.bb(1712782810);
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			Text = k.bb(1712782810);
			panElectronic.ResumeLayout(false);
			panMechanical.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion
	}
}
