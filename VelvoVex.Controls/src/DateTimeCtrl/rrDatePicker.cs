/*
 * Lets a DateTimePicker show an empty value: the nullable Value hides the date by setting the
 * custom format to a single space, and restores the real format when a date is set or picked.
 * nullValue holds the nullable value, and pCustomFormat keeps the display format while
 * base.CustomFormat is blanked.
 */
namespace VelvoVex.Controls.DateTimeCtrl
{
    using System;
    using System.ComponentModel;
    using System.Resources;
    using System.Windows.Forms;

    public class rrDatePicker : DateTimePicker
    {
        private DateTime dtpValue;
        private DateTime? nullValue;
        private bool runTime;
        private object dtpValueOnEnter;
        private string dtpTextOnEnter;
        private DateTimePickerFormat pFormat = DateTimePickerFormat.Custom;
        private string pCustomFormat = "dd/MM/yyyy";

        /// <summary>
        /// Starts empty with the blank format and sets the picker's date range.
        /// </summary>
        public rrDatePicker()
        {
            this.runTime = true;
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                this.runTime = false;
            }
            base.Format = this.pFormat;
            base.CustomFormat = " ";
            base.ShowUpDown = false;
            this.MinDate = new DateTime(0x76c, 1, 1);
            this.MaxDate = new DateTime(0x270e, 12, 0x1f);
        }

        protected override void OnEnter(EventArgs e)
        {
            // Records the text on entry so OnValidating can tell whether the user changed
            // anything.
            this.dtpValueOnEnter = base.Value;
            this.dtpTextOnEnter = base.Text;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Validation is skipped when the text is unchanged since focus entered.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            if (base.Text != this.dtpTextOnEnter)
            {
                base.OnValidating(e);
            }
        }

        /// <summary>
        /// A first pick while empty brings back the real format, and any change makes Value
        /// non-null.
        /// </summary>
        protected override void OnValueChanged(EventArgs e)
        {
            if (!this.nullValue.HasValue)
            {
                base.CustomFormat = this.pCustomFormat;
            }
            this.nullValue = new DateTime?(base.Value);
            base.OnValueChanged(e);
        }

        /// <summary>
        /// Keeps the format in pCustomFormat so it survives being blanked for an empty value.
        /// </summary>
        public string CustomFormat
        {
            get
            {
                return base.CustomFormat;
            }
            set
            {
                this.pCustomFormat = value;
                base.CustomFormat = value;
            }
        }

        [DesignOnly(true)]
        public DateTime? Value
        {
            get
            {
                return this.nullValue;
            }
            // Setting null only hides the text; the underlying base.Value keeps its old date.
            set
            {
                this.nullValue = value;
                if (value.HasValue)
                {
                    base.CustomFormat = this.pCustomFormat;
                    base.Value = value.Value;
                }
                else
                {
                    base.CustomFormat = " ";
                    base.Format = DateTimePickerFormat.Custom;
                }
            }
        }
    }
}
