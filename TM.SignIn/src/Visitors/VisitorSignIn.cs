/*
 * Shows one visitor as a row, with the name, company and last-event labels on the left and a
 * square sign-in/sign-out button on the right. SetVisitorState records whether the visitor is on
 * site and sets the last-event text and button caption; a click then raises EventArrive or
 * EventLeave from that flag, with the visitor and company ids and the current UTC time. Each size
 * change recomputes the layout: with AutoSize on, the height is first snapped to a share of the
 * width, and that change of Height causes a second size change that runs AutoResize. Colours come
 * from DisplaySettings.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using VelvoVex;

namespace TM.SignIn.Visitors
{
    public partial class VisitorSignIn : UserControl
    {
        private bool _shadeBackGround;

        /// <summary>
        /// Height limits and percentage used by AutoSizeCalculateHeight.
        /// </summary>
        private static int DISPLAY_HEIGHT_MIN = 90;
        private static int DISPLAY_HEIGHT_MAX = 130;
        private static int DISPLAY_HEIGHT_PERCENTAGE = 20;

        private Color _recBorderColour = SystemColors.Control;
        private Color _recFillColour = SystemColors.Control;

        public VisitorSignIn()
        {
            InitializeComponent();

            InitButton();
            SetLanguage();

            // set button colour
            _button.BackColor = DisplaySettings.ButtonColour;
            _button.ForeColor = DisplaySettings.ButtonTextColour;

            _lblCompany.ForeColor = DisplaySettings.TextColour;
            _lblLastEvent.ForeColor = DisplaySettings.TextColour;
             _lblName.ForeColor = DisplaySettings.TextColour;
        }

        string _company = string.Empty;
        /// <summary>
        /// Field initialisers run before the constructor body, so SetLanguage can already read
        /// these captions.
        /// </summary>
        string _eventArrive = Language.GetText((int)LID.Default, (int)LID.Sign_In_Text);
        string _eventLeave = Language.GetText((int)LID.Default, (int)LID.Sign_Out_Text);

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BackColor is reapplied on every set, even when the value is unchanged, so alternate-row
        /// shading follows the current DisplaySettings.
        /// </summary>
        public bool ShadeBackground
        {
            get { return _shadeBackGround; }
            set
            {
                if (_shadeBackGround != value)
                {
                    _shadeBackGround = value;
                }
                if (value == true)
                {
                    BackColor = DisplaySettings.AlernateBackColor;
                }
                else
                {
                    BackColor = DisplaySettings.BackColor;
                }
            }
        }

        // Properties
        public string VisitorName
        {
            get { return _lblName.Text; }
            set { _lblName.Text = value; }
        }

        /// <summary>
        /// An empty company clears the label; otherwise the company is inserted into the language
        /// text for the label.
        /// </summary>
        public string Company
        {
            get { return _company; }
            set
            {
                _company = value;
                if (_company != string.Empty)
                {
                    _lblCompany.Text = Language.GetText((int)LID.Default, (int)LID.Visitor_Edit_Company_Text, _company);
                }
                else
                {
                    _lblCompany.Text = string.Empty;
                }
            }
        }
        public string LastEvent
        {
            get { return _lblLastEvent.Text; }
            set { _lblLastEvent.Text = value; }
        }

        long _visitorId;
        long _compId;
        bool _visitorArrived;

        public long LK_VisitorId
        {
            get { return _visitorId; }
            set { _visitorId = value; }
        }
        public long LK_CompsId
        {
            get { return _compId; }
            set { _compId = value; }
        }
        public bool VisitorArrived
        {
            get { return _visitorArrived; }
            set { _visitorArrived = value; }
        }

        /// <summary>
        /// The arrived flag is stored first, so an empty last_event still changes which event the
        /// next click raises, but it returns before the button caption is changed.
        /// </summary>
        public void SetVisitorState(bool arrvied, string last_event)
        {
            _visitorArrived = arrvied;

            if (last_event == string.Empty)
            {
                LastEvent = Language.GetText((int)LID.Visitor_Edit_Title, (int)LID.Visitor_Edit_Last_Event_NA);
                return;
            }

            // Each case sets the button text to match the state, so the caption and the raised
            // event agree.
            if (arrvied == true)
            {
                LastEvent = Language.GetText((int)LID.Visitor_Edit_Title, (int)LID.Visitor_Edit_Last_Event_Arrived, last_event);
                _button.Text = _eventLeave;
            }
            else
            {
                LastEvent = Language.GetText((int)LID.Visitor_Edit_Title, (int)LID.Visitor_Edit_Last_Event_Left, last_event);
                _button.Text = _eventArrive;
            }
        }

        private void SetLanguage()
        {
            // get the language strings
            _button.Text = _eventArrive;
        }

        /// <summary>
        /// The click does not change _visitorArrived itself; the flag changes only through
        /// SetVisitorState or VisitorArrived.
        /// </summary>
        private void _button_Click(object sender, EventArgs e)
        {
            // send event to declare the visitor has arrived
            if (_visitorArrived == false)
            {
                OnEventArrive();
            }
            else
            {
                OnEventLeave();
            }
        }

        //arrives
        public event VisitorTimeEvent EventArrive;
        //Leaves
        public event VisitorTimeEvent EventLeave;

        /// <summary>
        /// Each raise passes a new EventArgs, the ids from LK_VisitorId and LK_CompsId, and
        /// DateTime.UtcNow as the event time.
        /// </summary>
        protected virtual void OnEventArrive()
        {
            if (EventArrive == null)
            {
                return;
            }

            EventArrive(this, new EventArgs(), LK_VisitorId, LK_CompsId, DateTime.UtcNow);
        }

        protected virtual void OnEventLeave()
        {
            if (EventLeave == null)
            {
                return;
            }

            EventLeave(this, new EventArgs(), LK_VisitorId, LK_CompsId, DateTime.UtcNow);
        }

        /// <summary>
        /// If setting Height changes the height, this override runs again with the snapped height
        /// and that second pass does the layout.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (AutoSize == true)
            {
                int height = AutoSizeCalculateHeight(this.Width);

                if (this.Height != height)
                {
                    this.Height = height;
                }
                else
                {
                    AutoResize();
                }
            }
            else
            {
                AutoResize();
            }
        }

        /// <summary>
        /// The width is divided by 100 in integer arithmetic before multiplying: width 600 gives 6
        /// * 20 = 120, width 649 also gives 120, width 400 gives 80 raised to 90, and width 1000
        /// gives 200 capped at 130.
        /// </summary>
        public static int AutoSizeCalculateHeight(int width)
        {
            int height = (width / 100) * DISPLAY_HEIGHT_PERCENTAGE;

            if (height < DISPLAY_HEIGHT_MIN)
            {
                height = DISPLAY_HEIGHT_MIN;
            }

            if (height > DISPLAY_HEIGHT_MAX)
            {
                height = DISPLAY_HEIGHT_MAX;
            }

            return height;
        }

        /// <summary>
        /// Layout proportions as percentages of the control's width or height, used by AutoResize.
        /// </summary>
        const float PANEL_DETAILS_WIDTH_PERCENT = 80;

        const float PANEL_DETAILS_TOP_PERCENT = 50;
        const float PANEL_DETAILS_BOTTOM_PERCENT = 20.833f;
        const float PANEL_DETAILS_BOTTOM_START_PERCENT = 75f;

        const float BUTTON_WIDTH_PERCENT = 13.333f;
        const float BUTTON_HEIGHT_PERCENT = 83.333f;
        const float BUTTON_LEFT_PERCENT_OFFSET = 2.6667f;

        /// <summary>
        /// With height 120, the name label is 60 high, the company label starts at y = 60 and the
        /// last-event label at y = 90, both 24 high (120 / 100 * 20.833 truncated).
        /// </summary>
        private void AutoResize()
        {
            float width = this.Width;
            int panelDetailsWidth;
            float height = this.Height;

            int top;
            int left;
            int size;
            int buttonLeftOffset;

            int buttonEdge;

            panelDetailsWidth = (int)((width / 100) * PANEL_DETAILS_WIDTH_PERCENT);

            // The details panel takes 80% of the width and the full height; the button sits in the
            // space to its right.
            _panelDetails.Size = new Size(panelDetailsWidth, Height);

            // visitor name
            top = (int)((height / 100) * PANEL_DETAILS_TOP_PERCENT);
            _lblName.Height = top;

            // last event
            int eventHeight = (int)((height / 100) * PANEL_DETAILS_BOTTOM_PERCENT);
            int startTop = (int)((height / 100) * PANEL_DETAILS_BOTTOM_START_PERCENT);
            _lblLastEvent.Height = eventHeight;
            _lblCompany.Height = eventHeight;
            _lblCompany.Location = new Point(8, top);
            _lblLastEvent.Location = new Point(8, startTop);

            // button
            top = 0;
            left = 0;
            size = 0;

            // calculate an offset for the left of the button
            buttonLeftOffset = (int)((width / 100) * BUTTON_LEFT_PERCENT_OFFSET);

            // work position based on height
            int height_measure = (int)((width / 100) * BUTTON_WIDTH_PERCENT);
            // height_measure comes from the width and width_measure from the height, and the
            // button side is the smaller of the two. With a 600 x 120 control these are 79 and 99,
            // so the button is 79 square.
            int width_measure = (int)((height / 100) * BUTTON_HEIGHT_PERCENT);

            if (height_measure < width_measure)
            {
                size = height_measure;
            }
            else
            {
                size = width_measure;
            }

            _button.Size = new Size(size, size);
            
            // calculate the top off set
            top = (this.Height - size) / 2;

            // calculate the left off and edge
            left = this.Width - buttonLeftOffset - size;
            // Continuing 600 x 120: top = (120 - 79) / 2 = 20 and the offset is 16, so left = 600
            // - 16 - 79 = 505, keeping the button centred vertically and inset from the right
            // edge.
            _button.Location = new Point(left, top);
        }

        /// <summary>
        /// Sets the caption from the language text for signing in.
        /// </summary>
        private void InitButton()
        {
            _button.Text = Language.GetText((int)LID.Default, (int)LID.Sign_In_Text);
        }

        private void SetButtonColours()
        {
            _button.BackColor = DisplaySettings.ButtonColour;
            _button.BackColor = DisplaySettings.ButtonColour;
        }
    }
}
