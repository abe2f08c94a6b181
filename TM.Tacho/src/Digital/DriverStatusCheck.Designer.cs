namespace TM.Tacho.Digital
{
    partial class DriverStatusCheck
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.OK = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.type = new System.Windows.Forms.TextBox();
            this.typelabel = new System.Windows.Forms.Label();
            this.Department = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.SiteName = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.DobPro = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.FirstName = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.Surname = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.DobMatchPanel = new TM.Settings.RTPanel();
            this.cardDobText = new System.Windows.Forms.Label();
            this.DobMatchCheckBox = new System.Windows.Forms.CheckBox();
            this.DobMatchText = new System.Windows.Forms.Label();
            this.NameMatchPanel = new TM.Settings.RTPanel();
            this.cardName = new System.Windows.Forms.Label();
            this.NameMatchCheckBox = new System.Windows.Forms.CheckBox();
            this.NameMatchText = new System.Windows.Forms.Label();
            this.DeptPanel = new TM.Settings.RTPanel();
            this.deptCb = new System.Windows.Forms.ComboBox();
            this.DeptCheckBox = new System.Windows.Forms.CheckBox();
            this.DeptText = new System.Windows.Forms.Label();
            this.SitePanel = new TM.Settings.RTPanel();
            this.siteCb = new System.Windows.Forms.ComboBox();
            this.SiteCheckBox = new System.Windows.Forms.CheckBox();
            this.SiteText = new System.Windows.Forms.Label();
            this.FinishPanel = new TM.Settings.RTPanel();
            this.FinishCheckBox = new System.Windows.Forms.CheckBox();
            this.FinishText = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.DobMatchPanel.SuspendLayout();
            this.NameMatchPanel.SuspendLayout();
            this.DeptPanel.SuspendLayout();
            this.SitePanel.SuspendLayout();
            this.FinishPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(708, 40);
            this.label1.TabIndex = 9;
            this.label1.Text = "Driver Information";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.OK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 345);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(708, 50);
            this.panel1.TabIndex = 10;
            // 
            // OK
            // 
            this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OK.Location = new System.Drawing.Point(607, 15);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(89, 23);
            this.OK.TabIndex = 0;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 65);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(250, 280);
            this.panel2.TabIndex = 11;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.type);
            this.groupBox1.Controls.Add(this.typelabel);
            this.groupBox1.Controls.Add(this.Department);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.SiteName);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.DobPro);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.FirstName);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.Surname);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Location = new System.Drawing.Point(12, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 271);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Driver";
            // 
            // type
            // 
            this.type.Location = new System.Drawing.Point(9, 235);
            this.type.Name = "type";
            this.type.ReadOnly = true;
            this.type.Size = new System.Drawing.Size(217, 21);
            this.type.TabIndex = 13;
            // 
            // typelabel
            // 
            this.typelabel.AutoSize = true;
            this.typelabel.Location = new System.Drawing.Point(6, 219);
            this.typelabel.Name = "typelabel";
            this.typelabel.Size = new System.Drawing.Size(115, 13);
            this.typelabel.TabIndex = 12;
            this.typelabel.Text = "Employee Driver Card Number";
            // 
            // Department
            // 
            this.Department.Location = new System.Drawing.Point(9, 195);
            this.Department.Name = "Department";
            this.Department.ReadOnly = true;
            this.Department.Size = new System.Drawing.Size(217, 21);
            this.Department.TabIndex = 11;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 179);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(80, 13);
            this.label14.TabIndex = 10;
            this.label14.Text = "Department";
            // 
            // SiteName
            // 
            this.SiteName.Location = new System.Drawing.Point(9, 155);
            this.SiteName.Name = "SiteName";
            this.SiteName.ReadOnly = true;
            this.SiteName.Size = new System.Drawing.Size(217, 21);
            this.SiteName.TabIndex = 9;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 139);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(34, 13);
            this.label12.TabIndex = 8;
            this.label12.Text = "Site Location";
            // 
            // DobPro
            // 
            this.DobPro.Location = new System.Drawing.Point(9, 115);
            this.DobPro.Name = "DobPro";
            this.DobPro.ReadOnly = true;
            this.DobPro.Size = new System.Drawing.Size(217, 21);
            this.DobPro.TabIndex = 7;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 99);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(85, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "Date of Birth";
            // 
            // FirstName
            // 
            this.FirstName.Location = new System.Drawing.Point(9, 75);
            this.FirstName.Name = "FirstName";
            this.FirstName.ReadOnly = true;
            this.FirstName.Size = new System.Drawing.Size(217, 21);
            this.FirstName.TabIndex = 5;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 59);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "First Name";
            // 
            // Surname
            // 
            this.Surname.Location = new System.Drawing.Point(9, 35);
            this.Surname.Name = "Surname";
            this.Surname.ReadOnly = true;
            this.Surname.Size = new System.Drawing.Size(217, 21);
            this.Surname.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Surname";
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.Controls.Add(this.DobMatchPanel);
            this.panel3.Controls.Add(this.NameMatchPanel);
            this.panel3.Controls.Add(this.DeptPanel);
            this.panel3.Controls.Add(this.SitePanel);
            this.panel3.Controls.Add(this.FinishPanel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(250, 65);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(458, 280);
            this.panel3.TabIndex = 12;
            // 
            // DobMatchPanel
            // 
            this.DobMatchPanel.BackgroundGradient = true;
            this.DobMatchPanel.BackgroundGradientColourFrom = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.DobMatchPanel.BackgroundGradientColourTo = System.Drawing.Color.MistyRose;
            this.DobMatchPanel.BackgroundGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.DobMatchPanel.Controls.Add(this.cardDobText);
            this.DobMatchPanel.Controls.Add(this.DobMatchCheckBox);
            this.DobMatchPanel.Controls.Add(this.DobMatchText);
            this.DobMatchPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DobMatchPanel.Location = new System.Drawing.Point(0, 480);
            this.DobMatchPanel.Name = "DobMatchPanel";
            this.DobMatchPanel.Size = new System.Drawing.Size(441, 120);
            this.DobMatchPanel.TabIndex = 17;
            this.DobMatchPanel.Visible = false;
            // 
            // cardDobText
            // 
            this.cardDobText.AutoSize = true;
            this.cardDobText.BackColor = System.Drawing.Color.Transparent;
            this.cardDobText.Location = new System.Drawing.Point(41, 82);
            this.cardDobText.Name = "cardDobText";
            this.cardDobText.Size = new System.Drawing.Size(65, 13);
            this.cardDobText.TabIndex = 4;
            this.cardDobText.Text = "cardDobText";
            // 
            // DobMatchCheckBox
            // 
            this.DobMatchCheckBox.AutoSize = true;
            this.DobMatchCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.DobMatchCheckBox.Location = new System.Drawing.Point(44, 62);
            this.DobMatchCheckBox.Name = "DobMatchCheckBox";
            this.DobMatchCheckBox.Size = new System.Drawing.Size(299, 17);
            this.DobMatchCheckBox.TabIndex = 2;
            this.DobMatchCheckBox.Text = "Update the driver record with information from this unit\'s locked driver card";
            this.DobMatchCheckBox.UseVisualStyleBackColor = false;
            // 
            // DobMatchText
            // 
            this.DobMatchText.BackColor = System.Drawing.Color.Transparent;
            this.DobMatchText.Dock = System.Windows.Forms.DockStyle.Top;
            this.DobMatchText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DobMatchText.ForeColor = System.Drawing.Color.Red;
            this.DobMatchText.Location = new System.Drawing.Point(0, 0);
            this.DobMatchText.Name = "DobMatchText";
            this.DobMatchText.Size = new System.Drawing.Size(441, 45);
            this.DobMatchText.TabIndex = 1;
            this.DobMatchText.Text = "The date of birth recorded in the driver record is different to the value on the " +
                "driver card";
            this.DobMatchText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NameMatchPanel
            // 
            this.NameMatchPanel.BackgroundGradient = true;
            this.NameMatchPanel.BackgroundGradientColourFrom = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.NameMatchPanel.BackgroundGradientColourTo = System.Drawing.Color.MistyRose;
            this.NameMatchPanel.BackgroundGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.NameMatchPanel.Controls.Add(this.cardName);
            this.NameMatchPanel.Controls.Add(this.NameMatchCheckBox);
            this.NameMatchPanel.Controls.Add(this.NameMatchText);
            this.NameMatchPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.NameMatchPanel.Location = new System.Drawing.Point(0, 360);
            this.NameMatchPanel.Name = "NameMatchPanel";
            this.NameMatchPanel.Size = new System.Drawing.Size(441, 120);
            this.NameMatchPanel.TabIndex = 16;
            this.NameMatchPanel.Visible = false;
            // 
            // cardName
            // 
            this.cardName.AutoSize = true;
            this.cardName.BackColor = System.Drawing.Color.Transparent;
            this.cardName.Location = new System.Drawing.Point(41, 82);
            this.cardName.Name = "cardName";
            this.cardName.Size = new System.Drawing.Size(72, 13);
            this.cardName.TabIndex = 3;
            this.cardName.Text = "cardName";
            // 
            // NameMatchCheckBox
            // 
            this.NameMatchCheckBox.AutoSize = true;
            this.NameMatchCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.NameMatchCheckBox.Location = new System.Drawing.Point(44, 62);
            this.NameMatchCheckBox.Name = "NameMatchCheckBox";
            this.NameMatchCheckBox.Size = new System.Drawing.Size(305, 17);
            this.NameMatchCheckBox.TabIndex = 2;
            this.NameMatchCheckBox.Text = "Update the driver record with information from this unit\'s locked driver card";
            this.NameMatchCheckBox.UseVisualStyleBackColor = false;
            // 
            // NameMatchText
            // 
            this.NameMatchText.BackColor = System.Drawing.Color.Transparent;
            this.NameMatchText.Dock = System.Windows.Forms.DockStyle.Top;
            this.NameMatchText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NameMatchText.ForeColor = System.Drawing.Color.Red;
            this.NameMatchText.Location = new System.Drawing.Point(0, 0);
            this.NameMatchText.Name = "NameMatchText";
            this.NameMatchText.Size = new System.Drawing.Size(441, 45);
            this.NameMatchText.TabIndex = 1;
            this.NameMatchText.Text = "The driver name recorded in the driver record is different to the name on the dri" +
                "ver card";
            this.NameMatchText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DeptPanel
            // 
            this.DeptPanel.BackgroundGradient = true;
            this.DeptPanel.BackgroundGradientColourFrom = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.DeptPanel.BackgroundGradientColourTo = System.Drawing.Color.MistyRose;
            this.DeptPanel.BackgroundGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.DeptPanel.Controls.Add(this.deptCb);
            this.DeptPanel.Controls.Add(this.DeptCheckBox);
            this.DeptPanel.Controls.Add(this.DeptText);
            this.DeptPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DeptPanel.Location = new System.Drawing.Point(0, 240);
            this.DeptPanel.Name = "DeptPanel";
            this.DeptPanel.Size = new System.Drawing.Size(441, 120);
            this.DeptPanel.TabIndex = 15;
            this.DeptPanel.Visible = false;
            // 
            // deptCb
            // 
            this.deptCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deptCb.FormattingEnabled = true;
            this.deptCb.Location = new System.Drawing.Point(44, 83);
            this.deptCb.Name = "deptCb";
            this.deptCb.Size = new System.Drawing.Size(225, 21);
            this.deptCb.TabIndex = 5;
            // 
            // DeptCheckBox
            // 
            this.DeptCheckBox.AutoSize = true;
            this.DeptCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.DeptCheckBox.Location = new System.Drawing.Point(44, 62);
            this.DeptCheckBox.Name = "DeptCheckBox";
            this.DeptCheckBox.Size = new System.Drawing.Size(189, 17);
            this.DeptCheckBox.TabIndex = 2;
            this.DeptCheckBox.Text = "Update the driver record with the department displayed below";
            this.DeptCheckBox.UseVisualStyleBackColor = false;
            // 
            // DeptText
            // 
            this.DeptText.BackColor = System.Drawing.Color.Transparent;
            this.DeptText.Dock = System.Windows.Forms.DockStyle.Top;
            this.DeptText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeptText.ForeColor = System.Drawing.Color.Red;
            this.DeptText.Location = new System.Drawing.Point(0, 0);
            this.DeptText.Name = "DeptText";
            this.DeptText.Size = new System.Drawing.Size(441, 45);
            this.DeptText.TabIndex = 1;
            this.DeptText.Text = "You are not authorised to work with drivers in this department";
            this.DeptText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SitePanel
            // 
            this.SitePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.SitePanel.BackgroundGradient = true;
            this.SitePanel.BackgroundGradientColourFrom = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.SitePanel.BackgroundGradientColourTo = System.Drawing.Color.MistyRose;
            this.SitePanel.BackgroundGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.SitePanel.Controls.Add(this.siteCb);
            this.SitePanel.Controls.Add(this.SiteCheckBox);
            this.SitePanel.Controls.Add(this.SiteText);
            this.SitePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SitePanel.Location = new System.Drawing.Point(0, 120);
            this.SitePanel.Name = "SitePanel";
            this.SitePanel.Size = new System.Drawing.Size(441, 120);
            this.SitePanel.TabIndex = 14;
            this.SitePanel.Visible = false;
            // 
            // siteCb
            // 
            this.siteCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.siteCb.FormattingEnabled = true;
            this.siteCb.Location = new System.Drawing.Point(44, 84);
            this.siteCb.Name = "siteCb";
            this.siteCb.Size = new System.Drawing.Size(225, 21);
            this.siteCb.TabIndex = 4;
            // 
            // SiteCheckBox
            // 
            this.SiteCheckBox.AutoSize = true;
            this.SiteCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.SiteCheckBox.Location = new System.Drawing.Point(44, 61);
            this.SiteCheckBox.Name = "SiteCheckBox";
            this.SiteCheckBox.Size = new System.Drawing.Size(145, 17);
            this.SiteCheckBox.TabIndex = 3;
            this.SiteCheckBox.Text = "Update the driver record with the site location displayed below";
            this.SiteCheckBox.UseVisualStyleBackColor = false;
            // 
            // SiteText
            // 
            this.SiteText.BackColor = System.Drawing.Color.Transparent;
            this.SiteText.Dock = System.Windows.Forms.DockStyle.Top;
            this.SiteText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SiteText.ForeColor = System.Drawing.Color.Red;
            this.SiteText.Location = new System.Drawing.Point(0, 0);
            this.SiteText.Name = "SiteText";
            this.SiteText.Size = new System.Drawing.Size(441, 45);
            this.SiteText.TabIndex = 2;
            this.SiteText.Text = "You are not authorised to work with drivers at this location";
            this.SiteText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FinishPanel
            // 
            this.FinishPanel.BackgroundGradient = true;
            this.FinishPanel.BackgroundGradientColourFrom = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.FinishPanel.BackgroundGradientColourTo = System.Drawing.Color.MistyRose;
            this.FinishPanel.BackgroundGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.FinishPanel.Controls.Add(this.FinishCheckBox);
            this.FinishPanel.Controls.Add(this.FinishText);
            this.FinishPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.FinishPanel.Location = new System.Drawing.Point(0, 0);
            this.FinishPanel.Name = "FinishPanel";
            this.FinishPanel.Size = new System.Drawing.Size(441, 120);
            this.FinishPanel.TabIndex = 13;
            this.FinishPanel.Visible = false;
            // 
            // FinishCheckBox
            // 
            this.FinishCheckBox.AutoSize = true;
            this.FinishCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.FinishCheckBox.Location = new System.Drawing.Point(44, 62);
            this.FinishCheckBox.Name = "FinishCheckBox";
            this.FinishCheckBox.Size = new System.Drawing.Size(141, 17);
            this.FinishCheckBox.TabIndex = 2;
            this.FinishCheckBox.Text = "Reinstate this driver";
            this.FinishCheckBox.UseVisualStyleBackColor = false;
            // 
            // FinishText
            // 
            this.FinishText.BackColor = System.Drawing.Color.Transparent;
            this.FinishText.Dock = System.Windows.Forms.DockStyle.Top;
            this.FinishText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FinishText.ForeColor = System.Drawing.Color.Red;
            this.FinishText.Location = new System.Drawing.Point(0, 0);
            this.FinishText.Name = "FinishText";
            this.FinishText.Size = new System.Drawing.Size(441, 45);
            this.FinishText.TabIndex = 1;
            this.FinishText.Text = "This driver has finished";
            this.FinishText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label16
            // 
            this.label16.Dock = System.Windows.Forms.DockStyle.Top;
            this.label16.Location = new System.Drawing.Point(0, 40);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(708, 25);
            this.label16.TabIndex = 13;
            this.label16.Text = "A driver card is locked to this unit.";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DriverStatusCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(708, 395);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(724, 431);
            this.Name = "DriverStatusCheck";
            this.Text = "Zenvavia Digital";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.DobMatchPanel.ResumeLayout(false);
            this.DobMatchPanel.PerformLayout();
            this.NameMatchPanel.ResumeLayout(false);
            this.NameMatchPanel.PerformLayout();
            this.DeptPanel.ResumeLayout(false);
            this.DeptPanel.PerformLayout();
            this.SitePanel.ResumeLayout(false);
            this.SitePanel.PerformLayout();
            this.FinishPanel.ResumeLayout(false);
            this.FinishPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox Surname;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label FinishText;
        private System.Windows.Forms.CheckBox FinishCheckBox;
        private System.Windows.Forms.Label DeptText;
        private System.Windows.Forms.CheckBox DeptCheckBox;
        private System.Windows.Forms.Label SiteText;
        private System.Windows.Forms.CheckBox SiteCheckBox;
        private System.Windows.Forms.Label DobMatchText;
        private System.Windows.Forms.CheckBox DobMatchCheckBox;
        private System.Windows.Forms.Label NameMatchText;
        private System.Windows.Forms.CheckBox NameMatchCheckBox;
        private TM.Settings.RTPanel DobMatchPanel;
        private System.Windows.Forms.Label cardDobText;
        private TM.Settings.RTPanel NameMatchPanel;
        private System.Windows.Forms.Label cardName;
        private TM.Settings.RTPanel DeptPanel;
        private System.Windows.Forms.ComboBox deptCb;
        private TM.Settings.RTPanel SitePanel;
        private System.Windows.Forms.ComboBox siteCb;
        private TM.Settings.RTPanel FinishPanel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox Department;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox SiteName;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox DobPro;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox FirstName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox type;
        private System.Windows.Forms.Label typelabel;
    }
}
