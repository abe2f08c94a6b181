/*
 * Shows a modal on-screen keyboard that builds a company name in lblCompanyName, writes it through
 * the supplied database link, and hands the new id back through the constructor's out parameter.
 * The constructor builds, localises and colours the controls, then blocks in ShowDialog until a
 * handler calls Close. Letter keys go through addCharToNode, which applies the capitalisation
 * flags, while the space, symbol and backspace keys change the label text directly; that label
 * text is the only store of what has been typed. btnOK_Click runs two statements and stores the
 * auto-increment id in mLkCompsId, which the constructor copies out after the dialog ends. Every
 * size or full-screen change lays out the panel from the client area first, then the controls
 * inside it from the panel's new size.
 */
namespace TM.SignIn.Visitors
{

    using static VelvoVex.ClientSettings;
    using VelvoVex.Controls.MessageBox;
    using VelvoVex.SQL;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using TM.Server;
    using TM.Settings;

	public partial class VisitorEnterCompanyForm : FormSignInBase
	{
        #region Fields

        /// <summary>
        /// Database link supplied by the caller; btnOK_Click runs both of its statements and reads
        /// the new id through its SqlCon.
        /// </summary>
        private VelvoVex.Linkage mLink;
        /// <summary>
        /// Id of the company added by btnOK_Click; it keeps the default 0 unless that handler
        /// reaches its assignment, and the constructor copies it to its out parameter once the
        /// dialog closes.
        /// </summary>
        private long mLkCompsId;

        /// <summary>
        /// When true, addCharToNode upper-cases every letter whatever its position; it is checked
        /// before mCapsLock.
        /// </summary>
        private bool mIsCaps;
        /// <summary>
        /// When true (the default) and mIsCaps is false, addCharToNode upper-cases only the first
        /// letter and any letter typed right after the value btnSpace_Click appends, so each word
        /// starts with a capital.
        /// </summary>
        private bool mCapsLock = true;

		/// <summary>
		/// Width percentage of the client area to be allocated to the sign in panel.
		/// </summary>
		private float WidthPercentage = 85f;

		/// <summary>
		/// Height of the sign in panel as a percentage of its width.
		/// </summary>
		private float HeightPercentage = 59f;

		/// <summary>
		/// Minimum size of the sign in panel.
		/// </summary>
		private int MinWidth = 664;
		/// <summary>
		/// Used with MinWidth: when the scaled width falls below 664 the panel is set to exactly
		/// 664 by 392, and 392 is about 59 percent of 664, so the clamped panel keeps the usual
		/// proportions.
		/// </summary>
		private int MinHeight = 392;

		/// <summary>
		/// Height percentage of breadcrumbs panel
		/// </summary>
		private float BreadcrumbsHeightPercentage = 9.836f;
		/// <summary>
		/// Back button height as a percentage of the breadcrumb strip height; the leftover height
		/// is split equally above and to the left of the button.
		/// </summary>
		private float BreadcrumbTextHeightPercentage = 55.556f;

		/// <summary>
		/// Width percentage of Back button
		/// </summary>
		private float BackButtonWidthPercentage = 16.667f;

		/// <summary>
		/// Keyboard ratios: the top row's position is a share of panel height, while key size, gap
		/// and space bar width are all shares of panel width, so the keys stay square.
		/// </summary>
		private float ButtonTopPercentage = 40.816f;
		private float ButtonSizePercentage = 7.229f;
		private float ButtonSpacePercentage = 1.205f;
		private float SpaceButtonWidthPercentage = 53.012f;

		/// <summary>
		/// Title height and top as shares of panel height; its X position and width are left as the
		/// designer set them.
		/// </summary>
		private float TitleHeightPercentage = 8.163f;
		private float TitleTopPercentage = 6.122f;

		/// <summary>
		/// Company name label top and height come from panel height and its width from panel width;
		/// it is centred horizontally.
		/// </summary>
		private float CompanyNameTopPercentage = 16.327f;
		private float CompanyNameWidthPercentage = 63.554f;
		private float CompanyNameHeightPercentage = 6.122f;

		/// <summary>
		/// OK button top and height come from panel height, its width from panel width, and it is
		/// centred horizontally like the name label.
		/// </summary>
		private float OKButtonTopPercentage = 26.531f;
		private float OKButtonWidthPercentage = 26.506f;
		private float OKButtonHeightPercentage = 10.204f;

		#endregion Fields 



		/// <summary>
		/// The whole dialog runs inside this constructor: it does not return until ShowDialog ends,
		/// and only then is LkCompsId filled.
		/// </summary>
		public VisitorEnterCompanyForm(VelvoVex.Linkage link, FormLoadInfo forminfo, out long LkCompsId)
		{
			// The controls must exist before the text, link and colour steps below touch them.
			InitializeComponent();

			ResetFormText();

			mLink = link;
			FormatForm(forminfo);

			// Runs after InitializeComponent, so the DisplaySettings colours replace the
			// designer's ControlLightLight and WindowText values on all 33 buttons; the labels are
			// not recoloured.
			SetSystemScreenColours();

			// Set the correct text before displaying
			this.Text = TM.Settings.tmSettings.ServiceProductName;

			// Blocks here until Close is called by btnBack_Click or btnOK_Click, or the window is
			// otherwise closed; all typing and saving happen inside this call.
			ShowDialog();

			// Copied only after the dialog has ended: 0 unless btnOK_Click got as far as assigning
			// mLkCompsId.
			LkCompsId = mLkCompsId;
		}

		#region Methods

		/// <summary>
		/// Adjust the colours of the buttons and text controls.
		/// </summary>
		private void SetSystemScreenColours()
		{
			//Buttons
			btnA.BackColor = DisplaySettings.ButtonColour;
			btnB.BackColor = DisplaySettings.ButtonColour;
			btnC.BackColor = DisplaySettings.ButtonColour;
			btnD.BackColor = DisplaySettings.ButtonColour;
			btnE.BackColor = DisplaySettings.ButtonColour;
			btnF.BackColor = DisplaySettings.ButtonColour;
			btnG.BackColor = DisplaySettings.ButtonColour;
			btnH.BackColor = DisplaySettings.ButtonColour;
			btnI.BackColor = DisplaySettings.ButtonColour;
			btnJ.BackColor = DisplaySettings.ButtonColour;
			btnK.BackColor = DisplaySettings.ButtonColour;
			btnL.BackColor = DisplaySettings.ButtonColour;
			btnM.BackColor = DisplaySettings.ButtonColour;
			btnN.BackColor = DisplaySettings.ButtonColour;
			btnO.BackColor = DisplaySettings.ButtonColour;
			btnP.BackColor = DisplaySettings.ButtonColour;
			btnQ.BackColor = DisplaySettings.ButtonColour;
			btnR.BackColor = DisplaySettings.ButtonColour;
			btnS.BackColor = DisplaySettings.ButtonColour;
			btnT.BackColor = DisplaySettings.ButtonColour;
			btnU.BackColor = DisplaySettings.ButtonColour;
			btnV.BackColor = DisplaySettings.ButtonColour;
			btnW.BackColor = DisplaySettings.ButtonColour;
			btnX.BackColor = DisplaySettings.ButtonColour;
			btnY.BackColor = DisplaySettings.ButtonColour;
			btnZ.BackColor = DisplaySettings.ButtonColour;
			btnSymbol2.BackColor = DisplaySettings.ButtonColour;
			btnBack.BackColor = DisplaySettings.ButtonColour;
			btnBackSpace.BackColor = DisplaySettings.ButtonColour;
			btnOK.BackColor = DisplaySettings.ButtonColour;
			btnSymbol3.BackColor = DisplaySettings.ButtonColour;
			btnSymbol1.BackColor = DisplaySettings.ButtonColour;
			btnSpace.BackColor = DisplaySettings.ButtonColour;
			// Text
			btnA.ForeColor = DisplaySettings.ButtonTextColour;
			btnB.ForeColor = DisplaySettings.ButtonTextColour;
			btnC.ForeColor = DisplaySettings.ButtonTextColour;
			btnD.ForeColor = DisplaySettings.ButtonTextColour;
			btnE.ForeColor = DisplaySettings.ButtonTextColour;
			btnF.ForeColor = DisplaySettings.ButtonTextColour;
			btnG.ForeColor = DisplaySettings.ButtonTextColour;
			btnH.ForeColor = DisplaySettings.ButtonTextColour;
			btnI.ForeColor = DisplaySettings.ButtonTextColour;
			btnJ.ForeColor = DisplaySettings.ButtonTextColour;
			btnK.ForeColor = DisplaySettings.ButtonTextColour;
			btnL.ForeColor = DisplaySettings.ButtonTextColour;
			btnM.ForeColor = DisplaySettings.ButtonTextColour;
			btnN.ForeColor = DisplaySettings.ButtonTextColour;
			btnO.ForeColor = DisplaySettings.ButtonTextColour;
			btnP.ForeColor = DisplaySettings.ButtonTextColour;
			btnQ.ForeColor = DisplaySettings.ButtonTextColour;
			btnR.ForeColor = DisplaySettings.ButtonTextColour;
			btnS.ForeColor = DisplaySettings.ButtonTextColour;
			btnT.ForeColor = DisplaySettings.ButtonTextColour;
			btnU.ForeColor = DisplaySettings.ButtonTextColour;
			btnV.ForeColor = DisplaySettings.ButtonTextColour;
			btnW.ForeColor = DisplaySettings.ButtonTextColour;
			btnX.ForeColor = DisplaySettings.ButtonTextColour;
			btnY.ForeColor = DisplaySettings.ButtonTextColour;
			btnZ.ForeColor = DisplaySettings.ButtonTextColour;
			btnSymbol2.ForeColor = DisplaySettings.ButtonTextColour;
			btnBack.ForeColor = DisplaySettings.ButtonTextColour;
			btnBackSpace.ForeColor = DisplaySettings.ButtonTextColour;
			btnOK.ForeColor = DisplaySettings.ButtonTextColour;
			btnSymbol3.ForeColor = DisplaySettings.ButtonTextColour;
			btnSymbol1.ForeColor = DisplaySettings.ButtonTextColour;
			// The ForeColor list covers the same 33 buttons as the BackColor list, so a new key
			// needs a line in both to match the others.
			btnSpace.ForeColor = DisplaySettings.ButtonTextColour;
		}

		/// <summary>
		/// Close the form without saving
		/// </summary>
		private void btnBack_Click(object sender, EventArgs e)
		{
            // Closes without touching mLkCompsId, so nothing is written and the constructor hands
            // back 0.
            Close();
		}



        /// <summary>
        /// Save the company name then close the form
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty name is ignored: nothing is written and the form stays open, so pressing OK
            // on a blank field has no visible effect.
            if (lblCompanyName.Text == string.Empty)
                return;

            string strSQL;

            try
            {
                // The insert statement is concatenated from fixed pieces, the company code and
                // letter from tmCompany, and the typed name passed through SqlFunc.Escape; the
                // name is the only part the user enters.
                strSQL = k.bb(1712782788) + TM.Settings.tmCompany.CompanyCode + k.bb(1712781299) + TM.Settings.tmCompany.CompanyLetter + k.bb(1712781299) + VelvoVex.SQL.SqlFunc.Escape(lblCompanyName.Text) + k.bb(1712781294);
                // This statement must finish before the next line reads the last auto-increment
                // value, which long.Parse turns into mLkCompsId; a non-numeric result throws and
                // is handled by the catch below.
                mLink.SqlCon.ExecuteNoReturn(strSQL);

                // Id of the newly added company
                mLkCompsId = long.Parse(mLink.SqlCon.GetLastAutoIncrement(k.bb(1712782377), k.bb(1712780813)));

                // The second statement reuses the same company code and letter plus the new id,
                // escaped as an object, so it relies on the parse above having succeeded.
                strSQL = k.bb(1712782422) + TM.Settings.tmCompany.CompanyCode + k.bb(1712781299) + TM.Settings.tmCompany.CompanyLetter + k.bb(1712782504) + VelvoVex.SQL.SqlFunc.Escape((object)mLkCompsId) + k.bb(1712782558);
                mLink.SqlCon.ExecuteNoReturn(strSQL);

                // Closing ends ShowDialog in the constructor, which then copies mLkCompsId to the
                // caller.
                Close();
            }
            catch (Exception e2)
            {
                // A failure in either statement or in the parse is recorded three ways: the
                // exception text to Log.LogEvent, a localised message box, and tmMessage.LogError.
                Log.LogEvent(VelvoVex.CommonFunctions.ExceptionToString(e2));

                rrMessageBox.Show(VelvoVex.Language.GetText(k.bb(1712780995), k.bb(1712781032)));

                tmMessage.LogError(e2, k.bb(1712782529));

                // The form closes on failure as well, so a failed save also ends the dialog and
                // the constructor returns with whatever mLkCompsId held at that moment.
                Close();
            }
        }

        /// <summary>
        /// Appends one key's value to lblCompanyName.Text after deciding its case. Example with
        /// mCapsLock true and mIsCaps false: on an empty label charPos is 0, so the value is
        /// upper-cased; after the space value it is upper-cased again; otherwise it is appended as
        /// passed.
        /// </summary>
        private void addCharToNode(string parChar)
        {
            if (mIsCaps)
            { parChar = parChar.ToUpper(); }
            else if (mCapsLock)
            {
                // A length of 0 means this is the first character and skips the Substring call,
                // which would throw when asked for position -1.
                int charPos = lblCompanyName.Text.Length;

                if (charPos == 0) // first character so make it upper case
                    parChar = parChar.ToUpper();
                else
                {
                    // Compares the last character with the same value btnSpace_Click appends; for
                    // example, after a word and one space press, the next letter is capitalised.
                    if (lblCompanyName.Text.Substring(charPos - 1, 1) == k.bb(1712774649)) // The last character is a space so make the char upper case
                        parChar = parChar.ToUpper();
                }
            }

            lblCompanyName.Text += parChar;
        }

        /// <summary>
        /// Each letter handler passes its own fixed value through addCharToNode so the
        /// capitalisation rules apply; the space, symbol and backspace handlers change the label
        /// directly.
        /// </summary>
        private void btnA_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780547));
        }

        private void btnB_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780603));
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780595));
        }

        private void btnD_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780587));
        }

        private void btnE_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780579));
        }
        private void btnF_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780635));
        }

        private void btnG_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780627));
        }

        private void btnH_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780619));
        }

        private void btnI_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780611));
        }

        private void btnJ_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780667));
        }
        private void btnK_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780659));
        }

        private void btnL_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780651));
        }

        private void btnM_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780643));
        }

        private void btnN_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780699));
        }

        private void btnO_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780691));
        }

        private void btnP_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780683));
        }
        private void btnQ_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780675));
        }

        /// <summary>
        /// The handlers are not in alphabetical order here; each is bound to its button by name in
        /// InitializeComponent, so their order has no effect.
        /// </summary>
        private void btnU_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780731));
        }

        private void btnR_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780723));
        }

        private void btnS_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780715));
        }

        private void btnT_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780707));
        }

        private void btnV_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780763));
        }

        private void btnW_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780755));
        }

        private void btnX_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780747));
        }

        private void btnY_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780739));
        }

        private void btnZ_Click(object sender, EventArgs e)
        {
            addCharToNode(k.bb(1712780795));
        }

        /// <summary>
        /// Appends directly without addCharToNode; while mCapsLock is set, the next letter typed is
        /// then capitalised.
        /// </summary>
        private void btnSpace_Click(object sender, EventArgs e)
        {
            lblCompanyName.Text += k.bb(1712774649);
        }

        /// <summary>
        /// Each symbol handler appends the same value the designer shows as that button's caption,
        /// with no case change.
        /// </summary>
        private void btnSymbol1_Click(object sender, EventArgs e)
        {
            lblCompanyName.Text += k.bb(1712773246);
        }

        private void btnSymbol2_Click(object sender, EventArgs e)
        {
            lblCompanyName.Text += k.bb(1712769942);
        }

        private void btnSymbol3_Click(object sender, EventArgs e)
        {
            lblCompanyName.Text += k.bb(1712769278);
        }

        private void btnBackSpace_Click(object sender, EventArgs e)
        {
            // Removes only the last character and does nothing on an empty label; removing a space
            // does not alter the case of letters already typed.
            if (lblCompanyName.Text.Length > 0)
            {
                int _pos = lblCompanyName.Text.Length - 1;
                lblCompanyName.Text = lblCompanyName.Text.Remove(_pos, 1);
            }
        }

		protected override void OnSizeChanged(EventArgs e)
		{
			// The base handler runs first, then the panel and its controls are laid out again for
			// the new client size.
			base.OnSizeChanged(e);

			SizeAndPosition();
		}

	
		protected override void OnFullScreenModeChanged()
		{
			// Lays everything out again after the base class handles the mode change, since every
			// size below is taken from the client area.
			base.OnFullScreenModeChanged();
			SizeAndPosition();
		}

		/// <summary>
		/// Set the size and position of the FormSignInWindows and text labels
		/// </summary>
		private void SizeAndPosition()
		{
			// Order matters: SizeAndPositionText reads panElectronic.Width and Height, so the
			// panel must be resized first.
			SizeAndPositionFormSignInWindows();
			SizeAndPositionText();
		}

		/// <summary>
		/// Set the size and position of the FormSignInWindows
		/// </summary>
		private void SizeAndPositionFormSignInWindows()
		{
			// If the form has not been sized and positioned don't do anything
			if (!BaseFormLoaded)
				return;

			// Example with a 932 by 508 client area: width is 932/100*85 = 792.2, truncated to
			// 792, and height is 792/100*59 = 467.28, truncated to 467.
			int SignInWidth;
			int SignInHeight;

			// Work out the required size
			SignInWidth = (int)(this.ClientRectangle.Width / 100f * WidthPercentage);
			SignInHeight = (int)(SignInWidth / 100f * HeightPercentage);

			// Below a scaled width of 664 (client width under about 782) both dimensions are fixed
			// at MinWidth by MinHeight instead of scaling, so the height percentage is not
			// applied.
			if (SignInWidth < MinWidth)
			{
				SignInWidth = MinWidth;
				SignInHeight = MinHeight;
			}
            
            // Set the size of the electronic panel
			this.panElectronic.Size = new System.Drawing.Size(SignInWidth, SignInHeight);

            // Now the panel size is done work out the positioning of the panel
            int SignInPositionX;
            int SignInPositionY;
            // Centres the panel in the client area: (932-792)/2 = 70 and (508-467)/2 = 20. If the
            // client is smaller than the clamped panel, these values go negative and the panel
            // extends past the client edges.
            SignInPositionX = (this.ClientRectangle.Width - SignInWidth) / 2;
            SignInPositionY = (this.ClientRectangle.Height - SignInHeight) / 2;
            this.panElectronic.Location = new System.Drawing.Point(SignInPositionX, SignInPositionY);

		}

		/// <summary>
		/// Set the size and position of the text labels and buttons
		/// </summary>
		private void SizeAndPositionText()
		{
			// If the form has not been sized and positioned don't do anything
			if (!BaseFormLoaded)
				return;

			// Everything inside the panel is scaled from the panel size just set, while the
			// breadcrumb strip and the Back button use the whole client area.
			float SignInWidth = this.panElectronic.Width;
			float SignInHeight = this.panElectronic.Height;
			float WindowWidth = this.ClientRectangle.Width;

			// Work out the size of the panel for the breadcrumb
			int BreadcrumbHeight = (int)(this.ClientRectangle.Height / 100f * BreadcrumbsHeightPercentage);
			// Example with a 508 high client: 508/100*9.836 = 49.97, so the strip is 49 high; the
			// Back button is then 49*55.556% = 27 high, offset (49-27)/2 = 11 from the top and
			// left.
			panMechanical.Height = BreadcrumbHeight;
			int BreadcrumbTextHeight = (int)(BreadcrumbHeight / 100f * BreadcrumbTextHeightPercentage);

			// Work out the back button size and position
			int BackButtonWidth = (int)(WindowWidth / 100f * BackButtonWidthPercentage);
			int BackButtonOffset = (BreadcrumbHeight - BreadcrumbTextHeight) / 2;
			// The Back button width comes from the client width, not the panel: 932*16.667% = 155.
			btnBack.Size = new System.Drawing.Size(BackButtonWidth, BreadcrumbTextHeight);
			btnBack.Location = new System.Drawing.Point(BackButtonOffset, BackButtonOffset);

			// Work out the title size and position
			int TitleHeight;
			int TitleTop;
			// Only height and top are changed; the title keeps its designer X position, width and
			// anchors. For a 467 high panel: height 38, top 28.
			TitleHeight = (int)(SignInHeight / 100f * TitleHeightPercentage);
			TitleTop = (int)(SignInHeight / 100f * TitleTopPercentage);
			lblTitle.Height = TitleHeight;
			lblTitle.Location = new System.Drawing.Point(lblTitle.Location.X, TitleTop);
            
            // Work out the company name size and position
			int CompanyNameWidth;
			int CompanyNameHeight;
			int CompanyNameTop;
			// With the 792 by 467 panel: width 503, height 28, top 76, and (792-503)/2 = 144 to
			// centre it; HoritonalOffset is reused later for the key rows.
			CompanyNameWidth = (int)(SignInWidth / 100f * CompanyNameWidthPercentage);
			CompanyNameHeight = (int)(SignInHeight / 100f * CompanyNameHeightPercentage);
			CompanyNameTop = (int)(SignInHeight / 100f * CompanyNameTopPercentage);
			int HoritonalOffset = ((int)SignInWidth - CompanyNameWidth) / 2;
			lblCompanyName.Size = new System.Drawing.Size(CompanyNameWidth, CompanyNameHeight);
			lblCompanyName.Location = new System.Drawing.Point(HoritonalOffset, CompanyNameTop);

			// Work out the OK Button size and position
			int OKButtonWidth;
            int OKButtonHeight;
			int OKButtonTop;
			// Same panel: width 209, height 47, top 123, left (792-209)/2 = 291.
			OKButtonWidth = (int)(SignInWidth / 100f * OKButtonWidthPercentage);
			OKButtonHeight = (int)(SignInHeight / 100f * OKButtonHeightPercentage);
			OKButtonTop = (int)(SignInHeight / 100f * OKButtonTopPercentage);
			int OKHoritonalOffset = ((int)SignInWidth - OKButtonWidth) / 2;
			btnOK.Size = new System.Drawing.Size(OKButtonWidth, OKButtonHeight);
			btnOK.Location = new System.Drawing.Point(OKHoritonalOffset, OKButtonTop);

            // Work out the key size, the space between keys and the top of the keyboard
			int ButtonTop = (int)(SignInHeight / 100f * ButtonTopPercentage);
			// Keys are square and sized from the panel width: 792*7.229% = 57 with a 792*1.205% =
			// 9 gap; the first row starts at 467*40.816% = 190, and each following row is 57+9 =
			// 66 lower.
			int ButtonSize = (int)(SignInWidth / 100f * ButtonSizePercentage);
			int ButtonSpace = (int)(SignInWidth / 100f * ButtonSpacePercentage);
			int SpaceButtonWidth = (int)(SignInWidth / 100f * SpaceButtonWidthPercentage);
			int ButtonSpaceYPosition = ButtonTop;
			System.Drawing.Size KeySize = new System.Drawing.Size(ButtonSize, ButtonSize);

            // First line
            HoritonalOffset = (this.panElectronic.Width - (ButtonSize * 11 + ButtonSpace * 10)) / 2;
			// The first row holds 11 keys (Q to P plus btnSymbol1): 57*11 + 9*10 = 717, so it
			// starts at (792-717)/2 = 37. Adding or removing a key in a row means changing that
			// row's multipliers.
			this.btnQ.Size = KeySize;
            this.btnQ.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			// Each step moves right by one key width plus one gap.
			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnW.Size = KeySize;
			this.btnW.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnE.Size = KeySize;
			this.btnE.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnR.Size = KeySize;
			this.btnR.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnT.Size = KeySize;
			this.btnT.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnY.Size = KeySize;
			this.btnY.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnU.Size = KeySize;
			this.btnU.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnI.Size = KeySize;
			this.btnI.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnO.Size = KeySize;
			this.btnO.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnP.Size = KeySize;
			this.btnP.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnSymbol1.Size = KeySize;
			this.btnSymbol1.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

            // Second line
			ButtonSpaceYPosition = ButtonSpaceYPosition + ButtonSize + ButtonSpace;
			// The second row holds 10 keys (A to L plus btnSymbol2): 570 + 81 = 651, so it starts
			// at 70, with its top at 190+66 = 256.
			HoritonalOffset = (this.panElectronic.Width - (ButtonSize * 10 + ButtonSpace * 9)) / 2;
			this.btnA.Size = KeySize;
			this.btnA.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnS.Size = KeySize;
			this.btnS.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnD.Size = KeySize;
			this.btnD.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

            HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
            this.btnF.Size = KeySize;
            this.btnF.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

            HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnG.Size = KeySize;
			this.btnG.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnH.Size = KeySize;
			this.btnH.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnJ.Size = KeySize;
			this.btnJ.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnK.Size = KeySize;
			this.btnK.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnL.Size = KeySize;
			this.btnL.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnSymbol2.Size = KeySize;
			this.btnSymbol2.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

            // Third line
			ButtonSpaceYPosition = ButtonSpaceYPosition + ButtonSize + ButtonSpace;
			// The third row holds 9 keys (Z to M, btnSymbol3 and btnBackSpace): 513 + 72 = 585, so
			// it starts at 103, with its top at 322.
			HoritonalOffset = (this.panElectronic.Width - (ButtonSize * 9 + ButtonSpace * 8)) / 2;
			this.btnZ.Size = KeySize;
			this.btnZ.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnX.Size = KeySize;
			this.btnX.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnC.Size = KeySize;
			this.btnC.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnV.Size = KeySize;
			this.btnV.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnB.Size = KeySize;
			this.btnB.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnN.Size = KeySize;
			this.btnN.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnM.Size = KeySize;
			this.btnM.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnSymbol3.Size = KeySize;
			this.btnSymbol3.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

			HoritonalOffset = HoritonalOffset + ButtonSize + ButtonSpace;
			this.btnBackSpace.Size = KeySize;
			this.btnBackSpace.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);

            // Fourth line
			ButtonSpaceYPosition = ButtonSpaceYPosition + ButtonSize + ButtonSpace;
			// The space bar is as tall as a key and 792*53.012% = 419 wide, centred at (792-419)/2
			// = 186 with its top at 388, so its bottom at 445 stays inside the 467 high panel.
			HoritonalOffset = (this.panElectronic.Width - SpaceButtonWidth) / 2;
			this.btnSpace.Size = new System.Drawing.Size(SpaceButtonWidth, ButtonSize);
			this.btnSpace.Location = new System.Drawing.Point(HoritonalOffset, ButtonSpaceYPosition);
		}


		/// <summary>
		/// Reset the form text
		/// </summary>
		private void ResetFormText()
		{
            // The second argument in each call is the value the designer assigned as that
            // control's Text (for lblCaption, the one assigned to lblTitle), and the result
            // replaces it; this runs right after InitializeComponent.
            btnBack.Text = VelvoVex.Language.GetText(k.bb(1712773972), k.bb(1712771963));
            lblCaption.Text = VelvoVex.Language.GetText(k.bb(1712782567), k.bb(1712782745));
            btnBackSpace.Text = VelvoVex.Language.GetText(k.bb(1712780773), k.bb(1712769251));
            btnOK.Text = VelvoVex.Language.GetText(k.bb(1712780303), k.bb(1712780342));
		}

        /// <summary>
        /// Bound to panElectronic.Paint in InitializeComponent; it draws nothing.
        /// </summary>
        private void panElectronic_Paint(object sender, PaintEventArgs e)
        {

        }

		#endregion Methods 
	}
}
