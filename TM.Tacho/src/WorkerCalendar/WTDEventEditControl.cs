using System;
using System.Windows.Forms;
using VelvoVex;
using TM.Settings;
using TM.Objects;
using System.Drawing;
using System.ComponentModel;


namespace TM.Tacho.WorkerCalendar
{
    /// <summary>
    /// Interface for adding a new activity and time pair to
    /// the worker calendar pages.
    /// </summary>
    public class WTDEventEditControl : UserControl
    {
        private IContainer comps;
        private ComboBox comboBox1;
        private DateTimePicker dateTimePicker1;
        private DateTimePicker timeTimePicker2;
        private Button buttonAdd;
        private Button buttonDel;

        /// <summary>
        /// Sets up the control with predefined lists
        /// of activies to add to the list of tachograph events
        /// </summary>
        public WTDEventEditControl()
        {
            InitializeComponent();
            Init();
        }


        /// <summary>
        /// Adds the activites
        /// </summary>
        private void Init()
        {
            // bind all possible available activities for the
            // given date

            RTComboBoxItem.ConfigureComboBox(comboBox1);
            // The first entry is selected at once, so EventCode has a value before the user picks
            // one.
            comboBox1.DataSource = TMComboLists.WTDEventList();
            comboBox1.SelectedIndex = 0;

        }


        #region Events
        /// <summary>
        /// Raised when the entered event is to be added.
        /// </summary> 
        public event EventHandler AddEvent;

        /// <summary>
        /// Deletes an event, definied by the first event given
        /// in the list of events.
        /// </summary>
        public event EventHandler DeleteEvent;

        /// <summary>
        /// Fires the AddEvent event, indicating an event is to be added to the list
        /// of events.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (AddEvent != null)
                AddEvent(this, new EventArgs());
        }

        /// <summary>
        /// Fires the DeleteEvent, indicating that the
        /// first event is to be deleted from the list of events displayed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDel_Click(object sender, EventArgs e)
        {
            if (DeleteEvent != null)
                DeleteEvent(this, new EventArgs());
        }

        /// <summary>
        /// Sets the info in the control
        /// </summary>
        /// <param name="day"></param>
        public void ResetValues(DateTime day)
        {
            this.comboBox1.SelectedIndex = 0;
            this.dateTimePicker1.Value = day.Date;
            this.timeTimePicker2.Value = day.Date;
        }



        /// <summary>
        /// Suggests the activity that most likely follows the previous one, and resets the date and
        /// time to midnight of the given day.
        /// </summary>
        public void ResetValues(DateTime day, WTDActivty prevActivity)
        {
            // select defualut event
            comboBox1.SelectedValue = WtdNewTime.GetActivityString(defaultActivity(prevActivity));
            dateTimePicker1.Value = day.Date;
            timeTimePicker2.Value = day.Date;

        }


        /// <summary>
        /// The default is Break for any activity not listed.
        /// </summary>
        private WTDActivty defaultActivity(WTDActivty prev)
        {
            switch (prev)
            {
                case WTDActivty.OtherWork:
                    return WTDActivty.Available;
                case WTDActivty.Available:
                    return WTDActivty.Break;
                case WTDActivty.Break:
                    return WTDActivty.Available;
                case WTDActivty.Driving:
                    return WTDActivty.OtherWork;
                case WTDActivty.DailyRest:
                    return WTDActivty.OtherWork;
                default:
                    return WTDActivty.Break;
            }

        }

        /// <summary>
        /// Changes the colour of the control depending on whether
        /// the given entry is to be added to the list.
        /// </summary>
        /// <param name="valid"></param>
        public void MarkValid(bool valid)
        {
            if (valid)
            {
                BackColor = System.Drawing.SystemColors.Control;
            }
            else
            {
                BackColor = System.Drawing.Color.LightCoral;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The time of the event to be added to the list.
        /// </summary>
        public DateTime EventTime
        {

            // Joins the date picker's day with the time picker's time of day, because each picker
            // stores a full DateTime.
            get
            {
                DateTime day = dateTimePicker1.Value;
                day = day.Date;
                DateTime etime = day.Add(timeTimePicker2.Value.TimeOfDay);
                return etime;
            }
        }

        /// <summary>
        /// The activity indicator for the event
        /// to be added to the list.
        /// </summary>
        public WTDActivty EventCode
        {
            get
            {
                // This throws if nothing is selected, because SelectedValue is used without a null
                // check.
                return WtdNewTime.GetWtdActivity(comboBox1.SelectedValue.ToString());
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (comps != null))
            {
                comps.Dispose();

            }


            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WTDEventEditControl));
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.timeTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // comboBox1
            //
            this.comboBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(1, 1);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(161, 21);
            this.comboBox1.TabIndex = 0;
            //
            // dateTimePicker1
            //
            this.dateTimePicker1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(168, 1);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(119, 21);
            this.dateTimePicker1.TabIndex = 1;
            //
            // timeTimePicker2
            //
            this.timeTimePicker2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.timeTimePicker2.CustomFormat = "HH:mm";
            this.timeTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeTimePicker2.Location = new System.Drawing.Point(293, 1);
            this.timeTimePicker2.Name = "timeTimePicker2";
            this.timeTimePicker2.ShowUpDown = true;
            this.timeTimePicker2.Size = new System.Drawing.Size(65, 21);
            this.timeTimePicker2.TabIndex = 2;
            this.timeTimePicker2.Value = new System.DateTime(2011, 9, 9, 0, 0, 0, 0);
            //
            // buttonAdd
            //
            this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.Location = new System.Drawing.Point(363, 0);
            this.buttonAdd.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(22, 22);
            this.buttonAdd.TabIndex = 3;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            //
            // buttonDel
            //
            this.buttonDel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonDel.Image = ((System.Drawing.Image)(resources.GetObject("buttonDel.Image")));
            this.buttonDel.Location = new System.Drawing.Point(387, 0);
            this.buttonDel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new System.Drawing.Size(22, 22);
            this.buttonDel.TabIndex = 4;
            this.buttonDel.UseVisualStyleBackColor = true;
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
            //
            // WTDEventEditControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.timeTimePicker2);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.comboBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "WTDEventEditControl";
            this.Size = new System.Drawing.Size(413, 23);
            this.ResumeLayout(false);

        }
    }
}
