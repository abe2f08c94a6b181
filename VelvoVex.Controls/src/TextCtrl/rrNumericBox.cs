using System;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace VelvoVex.Controls.TextCtrl
{
    public class rrNumericBox : rrControl
    {
        #region Private Declarations (not user accessible)
        private decimal minvalue = Int32.MinValue;
        private decimal maxvalue = Int32.MaxValue;
        private int _DecimalPlaces;
        private int fullnumbers;
        private bool _AllowNull;
        private const int MaxDecimalPlaces = 15;
        #endregion

        #region Settings (User Accessible) (PUBLIC)
        /// <summary>
        /// Choose the number of decimals on the number
        /// </summary>
        [DefaultValue(0)]
        public int DecimalPlaces
        {
            get
            {
                return _DecimalPlaces;
            }
            set
            {
                if (value <= rrNumericBox.MaxDecimalPlaces)
                {
                    _DecimalPlaces = value;
                    RecalculateToDecimals();
                }
                else
                {
                    VelvoVex.Controls.MessageBox.rrMessageBox.Show("You can not set Decimal Places to more than " + rrNumericBox.MaxDecimalPlaces.ToString() + ".", "rrNumericBox:Decimals Error");
                }
            }
        }
        
        [DefaultValue(0)]
        public override object Value
        {
            get
            {
                return txtNumber.Text;
            }
            set
            {
                if (base.Value != value)
                {
                    txtNumber.Text = Convert.ToString(value, CultureInfo.InvariantCulture);
                }
            }
        }
        
        [DefaultValue(false)]
        public override bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                if (base.ReadOnly != value)
                {
                    txtNumber.ReadOnly = value;
                    base.ReadOnly = value;
                }
            }
        }
        
        /// <summary>
        /// Finds out if this textbox is allowed to have a null value
        /// (Database based)...
        /// </summary>
        [DefaultValue(false)]
        public bool AllowNull
        {
            get
            {
                return _AllowNull;
            }
            set
            {
                _AllowNull = value;
                //if AllowNull is already a Null value, add a 0 (zero) in it's place..
                if (Value.ToString() == string.Empty)
                {
                    Value = 0;
                }
            }
        }
        
        /// <summary>
        /// Gets the actual material in the textbox
        /// </summary>
        public override string Text
        {
            get
            {
                return _value.ToString();
            }
            set
            {
                if (Value.ToString() != value)
                {
                    Value = value;
                }
            }
        }
        
        public override bool Focused
        {
            get
            {
                return txtNumber.Focused;
            }
        }
        
        /// <summary>
        /// Sets the Minimum Value possible in the control
        /// </summary>
        public decimal MinValue
        {
            get
            {
                return this.minvalue;
            }
            set
            {
                this.minvalue = value;
            }
        }
        
        /// <summary>
        /// Sets the Maximum Value possible in the control
        /// </summary>
        public decimal MaxValue
        {
            get
            {
                return this.maxvalue;
            }
            set
            {
                this.maxvalue = value;
            }
        }
        
        /// <summary>
        /// Sets / Gets the full number length for testing.
        /// </summary>
        public int FullNumbers
        {
            get
            {
                return this.fullnumbers;
            }
            set
            {
                this.fullnumbers = value;
            }
        }
        #endregion

        #region "Settings (Always Select All Text)"
        /// <summary>
        /// Always select text when tabbing, or clicking out and in the text box.
        /// </summary>
        public bool AlwaysSelectText
        {
            get
            {
                return this.alwaysselecttext;
            }
            set
            {
                this.alwaysselecttext = value;
            }
        }
        #endregion
        #region "Settings (TextAlign)"
        /// <summary>
        /// TextAlignment, eg. Left, Right, or Center
        /// </summary>
        [DefaultValue(System.Windows.Forms.HorizontalAlignment.Right)]
        public System.Windows.Forms.HorizontalAlignment TextAlign
        {
            get
            {
                return txtNumber.TextAlign;
            }
            set
            {
                txtNumber.TextAlign = value;
            }
        }
        #endregion


        /// <summary>
        /// A private declaration for Always Selecting Text
        /// </summary>
        private bool alwaysselecttext;

        /// <summary>
        /// Used internally to prevent re-entrant text changes.
        /// </summary>
        private bool changing;

        /// <summary>
        /// Set by the various Key Press events to process relevant keystrokes, like backspace.
        /// </summary>
        private bool AllowKeyProcess;

        #region Constructors
        public rrNumericBox()
        {
            this._value = 0;
            InitializeComponent();
        }
        #endregion

        #region Designer code (Do not edit contents of this method, only through Designer)
        private rrTxt txtNumber;
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            txtNumber = new rrTxt();
            this.SuspendLayout();
            // 
            // txtNumber
            // 
            this.txtNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtNumber.Location = new System.Drawing.Point(0, 0);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(100, 20);
            this.txtNumber.TabIndex = 0;
            this.txtNumber.Text = "0";
            this.txtNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            this.txtNumber.Enter += new EventHandler(txtNumber_Enter);
            this.txtNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumber_KeyDown);
            this.txtNumber.Leave += new EventHandler(txtNumber_Leave);
            this.txtNumber.TextChanged += new System.EventHandler(this.txtNumber_TextChanged);
            this.txtNumber.LostFocus += new System.EventHandler(this.txtNumber_LostFocus);
            this.txtNumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtNumber_MouseDown);
            this.txtNumber.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtNumber_MouseUp);
            // 
            // rrNumericBox
            // 
            this.Controls.Add(this.txtNumber);
            this.Name = "rrNumericBox";
            this.ResumeLayout(false);
        }
        #endregion


        #region Defining Minimum and Maximum length for the number (numbers before and after the decimal points)
        /// <summary>
        /// Get the largest possible number for the number length. Used internally.
        /// </summary>
        /// <returns>The maximim possible number, minus all other info.</returns>
        private decimal GetMaxValue(int iFullNumbers, int Decimals)
        {
            string positive = string.Empty;

            if (iFullNumbers <= 0)
            {
                return 0;
            }

            for (int i = 0; i < fullnumbers; i++)
            {
                positive += "9";
            }

            if (Decimals > 0)
            {
                int ii = 0;

                positive += ".";

                for (ii = 0; ii < Decimals; ii++)
                {
                    positive += "9";
                }
            }

            return Convert.ToDecimal(positive, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the largest possible negative number. (eg, -9.99)
        /// </summary>
        private decimal GetMinValue(int iFullNumbers, int Decimals)
        {
            decimal max = GetMaxValue(iFullNumbers, Decimals);

            return max - (max * 2);
        }
        #endregion

        #region Setting and Recalculating the values in the DecimalPlaces (rounding, adding decimals, small numbers up to large numbers, etc.)

        #region Event Handlers
        #region Text Changed
        private void txtNumber_Leave(object sender, EventArgs e)
        {
            RecalculateToDecimals();
        }

        private void txtNumber_LostFocus(object sender, EventArgs e)
        {
            RecalculateToDecimals();
        }

        private void txtNumber_TextChanged(object sender, EventArgs e)              //Fires when something changes on Screen
        {
            if (changing) { return; }

            changing = true;
            if (!Focused)
            {
                RecalculateToDecimals();
            }

            System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();

            OnBeforeValueChanged(this, ce, txtNumber.Text);

            if (!ce.Cancel)
            {
                base.Value = txtNumber.Text;
            }
            else
            {
                txtNumber.Text = base.Value.ToString();
            }
            BeforeValueChangeEventRun = false;

            if (AlwaysSelectText == true)
            {
                txtNumber.SelectAll();
            }
            changing = false;
        }
        #endregion

        #region Text Enter/Exit
        private void txtNumber_Enter(object sender, EventArgs e)
        {
            RecalculateToDecimals();
            txtNumber.SelectAll();
        }
        #endregion
        #endregion

        #region SetNumericValue()
        /// <summary>
        /// Adds trailing zero's to the main number as defined (DecimalPlaces).
        /// e.g, 23 becomes 23.000 on 3 DecimalPlaces, or
        /// 25.0 becomes 25.000 (DecimalPlaces as 3), or
        /// 1.2 becomes 1.2000 (DecimalPlaces as 4)
        /// </summary>
        private void RecalculateToDecimals()
        {
            try
            {
                decimal number = 0;

                if (txtNumber.Text != string.Empty)
                {
                    #region numericBoxvaluesetting
                    try
                    {
                        number = Convert.ToDecimal(txtNumber.Text, CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        number = 0;
                    }
                    number = Math.Round(number, DecimalPlaces);
                    #endregion
                }

                txtNumber.Text = SetNumericValue(number);
            }
            catch (Exception ex)
            {
                VelvoVex.Controls.MessageBox.rrMessageBox.Show("Error : RecalculateToDecimals() : " + ex.Message);
            }
        }
        #endregion


        #region Setting the numeric value
        /// <summary>
        /// Prepares the value for calculations with Rounding, DecimalPlacing, etc.
        /// </summary>
        private string SetNumericValue(int Val)
        {
            string returnval = string.Empty;
            try
            {
                returnval = SetNumericValue((decimal)Val);
            }
            catch (Exception ex)
            {
                VelvoVex.Controls.MessageBox.rrMessageBox.Show("Error : SetNumericValue(int) : " + ex.Message);
            }
            return returnval;
        }

        /// <summary>
        /// Prepares the value for calculations with Rounding, DecimalPlacing, etc.
        /// </summary>
        private string SetNumericValue(string Val)
        {
            string returnval = string.Empty;
            try
            {
                returnval = SetNumericValue(Convert.ToDecimal(Val));
            }
            catch (Exception ex)
            {
                VelvoVex.Controls.MessageBox.rrMessageBox.Show("Error : SetNumericValue(string) : " + ex.Message);
            }
            return returnval;
        }

        /// <summary>
        /// Prepares the value for calculations with Rounding, DecimalPlacing, etc.
        /// </summary>
        private string SetNumericValue(decimal Val)                                 //eg 1500
        {
            string returnval = string.Empty;

            if (AllowNull == true && Val.ToString() == "0")
            {
                return string.Empty;
            }

            try
            {
                returnval = Val.ToString(CultureInfo.InvariantCulture);                 //1500

                if (DecimalPlaces == 0)
                {
                    return returnval;
                }

                if (returnval.IndexOf(".") < 0)
                {
                    returnval += ".";                       //1500.
                }

                int decimalpos = returnval.IndexOf(".");
                int lengthrequired = returnval.Length - (decimalpos + 1);

                for (int i = lengthrequired; i < DecimalPlaces; i++)
                {
                    returnval += "0";                       //1500.0
                }
            }
            catch (Exception ex)
            {
                VelvoVex.Controls.MessageBox.rrMessageBox.Show("Error : SetNumericValue(decimal) : " + ex.Message);
            }
            return returnval;
        }
        #endregion
        #endregion

        #region Paste interceptions
        private void txtNumber_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.C:                //Copy
                    if (e.Control)
                    {
                        txtNumber.Copy();            
                        return;
                    }
                    break;
                case Keys.X:                //Cut
                    if (e.Control)
                    {
                        txtNumber.Cut();
                        return;
                    }
                    break;
                case Keys.V:                //Paste
                    if (e.Control)
                    {
                        txtNumber.Paste();
                        return;
                    }
                    break;
                case Keys.Back:                           
                    AllowKeyProcess = true;
                    break;
            }
        }

        private void txtNumber_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            string key = e.KeyChar.ToString();

            switch (key)
            {
                case "0":

                    e.Handled = CheckFullNumberLength(0);

                    break;
                case "1":

                    e.Handled = CheckFullNumberLength(1);

                    break;

                case "2":
                    e.Handled = CheckFullNumberLength(2);

                    break;
                case "3":
                    e.Handled = CheckFullNumberLength(3);
                    break;
                case "4":
                    e.Handled = CheckFullNumberLength(4);

                    break;
                case "5":
                    e.Handled = CheckFullNumberLength(5);
                    
                    break;
                case "6":
                    e.Handled = CheckFullNumberLength(6);
                    break;
                case "7":
                    e.Handled = CheckFullNumberLength(7);
                    break;
                case "8":
                    e.Handled = CheckFullNumberLength(8);
                    break;
                case "9":
                    e.Handled = CheckFullNumberLength(9);
                    break;

                case ".":
                    if (txtNumber.Text.IndexOf(".") >= 0)
                    {
                        e.Handled = true;
                    }
                    break;

                case "-":
                    if (txtNumber.Text.IndexOf("-") >= 0)
                    {
                        e.Handled = true; 
                    }
                    else
                    {
                        if (txtNumber.SelectionStart != 0)
                        {
                            e.Handled = true;
                        }
                    }
                    break;
                default:
                    if (!AllowKeyProcess)
                    {
                        e.Handled = true;
                    }
                    break;
                    
            }
            AllowKeyProcess = false;
        }

        bool CheckFullNumberLength(int NewKey)
        {
            // true means reject input
            //false means allow input

            if (fullnumbers <= 0)
            {
                return false;
            }
            else
            {
                int allowedlength = fullnumbers;

                if ((txtNumber.Text.Length > 0) && (txtNumber.Text.Substring(0, 1) == "-"))
                {
                    allowedlength++;
                }

                int dec = txtNumber.Text.IndexOf(".");
                int selectionstart = txtNumber.SelectionStart;

                if ((dec >= 0) && (selectionstart > dec))
                {
                    return CheckNewValue(NewKey);
                }
                else
                {
                    int selectionlength = txtNumber.SelectionLength;
                    if (selectionlength > 0)
                    {
                        return CheckNewValue(NewKey);
                    }

                    if (dec >= allowedlength)
                    {
                        return true;
                    }
                    else
                    {
                        if ((dec < 0) && (txtNumber.Text.Length >= allowedlength))
                        {
                            return true;
                        }
                        else
                        {
                            return CheckNewValue(NewKey);
                        }
                    }
                }
            }

        }

        bool CheckNewValue(int NewKey)
        {
            int selectionstart = txtNumber.SelectionStart;
            decimal newvalue;

            string newnumber = txtNumber.Text.Remove(selectionstart, txtNumber.SelectionLength).Insert(selectionstart, NewKey.ToString());

            if (!decimal.TryParse(newnumber, NumberStyles.Number, CultureInfo.InvariantCulture, out newvalue))
            {
                return true;
            }

            if ((MinValue < newvalue) && (MaxValue > newvalue))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        public void SetNumberProperties(System.Type AppDataType, int decimalplaces, int datalength, bool allownull)
        {
            switch (AppDataType.FullName)
            {
                case "System.Int16":
                    fullnumbers = 5;
                    minvalue = -32768;
                    maxvalue = 32767;
                    break;
                
                case "System.Int32":
                    fullnumbers = 10;
                    minvalue = Int32.MinValue;
                    maxvalue = Int32.MaxValue;
                    break;

                case "System.Int64":
                    fullnumbers = 19;
                    minvalue = Int64.MinValue;
                    maxvalue = Int64.MaxValue;
                    break;

                case "System.Decimal":
                    fullnumbers = (datalength - decimalplaces);
                    minvalue = GetMinValue(fullnumbers, decimalplaces);
                    maxvalue = GetMaxValue(fullnumbers, decimalplaces);
                    break;
            }

            DecimalPlaces = decimalplaces;
            AllowNull = allownull;
        }

        public override void FormatControl(RRColumnDetails rrColDetails, SqlConnection sqlCon)
        {
            SetNumberProperties(rrColDetails.AppDataType, rrColDetails.DecimalPlaces, rrColDetails.DataLength, rrColDetails.AllowNull);
            
            if (rrColDetails.AutoIncrement == true)
            {
                AllowNull = true;
                ReadOnly = true;
            }

            if (rrColDetails.Derived == true)
            {
                this.TabStop = false;
            }

            base.FormatControl(rrColDetails, sqlCon);
        }

        public override bool SetToDefaultValue(object DefaultValue, SqlConnection sqlCon)
        {
            if (DefaultValue != null && DefaultValue != System.DBNull.Value)
            {
                txtNumber.Text = Convert.ToString(DefaultValue, CultureInfo.InvariantCulture);
            }
            else
            {
                if (AllowNull == true)
                {
                    txtNumber.Text = string.Empty;
                }
            }

            return true;
        }

        public override void SetToolTip(string tip)
        {
            txtNumber.SetToolTip(tip);
        }

        private void txtNumber_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        public override void SetContextMenu(ContextMenu menu)
        {
            txtNumber.SetContextMenu(menu);
            base.SetContextMenu(menu);
        }

        private void txtNumber_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        public override void SelectControl()
        {
            txtNumber.SelectionLength = 0;
            txtNumber.SelectionStart = txtNumber.Text.Length;
            txtNumber.Select();
        }
    }
}
