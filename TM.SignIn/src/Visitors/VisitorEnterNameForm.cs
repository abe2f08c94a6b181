/*
 * Shows a modal on-screen keyboard that builds a visitor's name and saves it as two linked
 * database rows. The constructor creates the controls, sets captions from language lookups, stores
 * the linkage and client id, applies form and colour settings, then blocks in ShowDialog until
 * Cancel or Finish closes the dialog. Letter keys go through AddCharacter for capitalisation,
 * while space, punctuation and backspace edit nameLabel.Text directly, and that label text is what
 * Finish_Click stores. Finish_Click inserts the visitor row, reads its generated key, inserts an
 * event-log row with that key and commits both. Resizes and full-screen changes re-run a
 * percentage-based layout that sizes the panel before its keys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace TM.SignIn.Visitors
{
    /// <summary>
    /// The whole life of the dialog runs inside the constructor, so code that writes new
    /// VisitorEnterNameForm(...) gets control back only after the visitor has finished or
    /// cancelled. This class exposes no result member. The outcome of a visit is the pair of rows
    /// Finish_Click may have written, so a caller that needs to know what happened has to look
    /// there.
    /// </summary>
    public class VisitorEnterNameForm : FormSignInBase
    {
        /// <summary>
        /// Supplies the SqlCon value that Finish_Click opens its transaction with. It is read only
        /// at the moment Finish is pressed. The constructor assigns it before ShowDialog, so it is
        /// set by the time any button can be clicked.
        /// </summary>
        private VelvoVex.Linkage linkage;
        /// <summary>
        /// Written into the client column of both inserted rows, in its decimal ToString form. It
        /// comes straight from the lk_comps_id constructor argument without any range check, so
        /// zero or negative values go into the rows exactly as given.
        /// </summary>
        private long clientId;
        /// <summary>
        /// This is the only control that starts the database writes. It sits inside inputPanel with
        /// the keys, not in the top bar, so its size and position come from the panel's dimensions.
        /// </summary>
        private VelvoVex.Controls.Button.rrButton finishButton;
        /// <summary>
        /// The heading inside the panel. It is anchored to the panel's left and right edges, so its
        /// width follows the panel, while the layout pass sets only its height and top.
        /// </summary>
        private VelvoVex.Controls.TextCtrl.rrLabelBase noticeLabel;
        /// <summary>
        /// Keys are named by row and position, not by letter. The letter a key types is fixed by
        /// the Click handler attached in Controls_Create, and its caption by its Text, so moving a
        /// letter means changing both together. Row 1 holds 11 keys and row 2 holds 10. Row 3 holds
        /// 8 plus backspace. The layout pass places them in position order, whatever the order of
        /// these declarations.
        /// </summary>
        private VelvoVex.Controls.Button.rrButton row1Key1Button;
        private VelvoVex.Controls.Button.rrButton row1Key2Button;
        private VelvoVex.Controls.Button.rrButton row1Key3Button;
        private VelvoVex.Controls.Button.rrButton row1Key6Button;
        private VelvoVex.Controls.Button.rrButton row1Key5Button;
        private VelvoVex.Controls.Button.rrButton row1Key4Button;
        private VelvoVex.Controls.Button.rrButton row1Key9Button;
        private VelvoVex.Controls.Button.rrButton row1Key8Button;
        private VelvoVex.Controls.Button.rrButton row1Key7Button;
        private VelvoVex.Controls.Button.rrButton row1Key10Button;
        private VelvoVex.Controls.Button.rrButton row1Key11Button;
        /// <summary>
        /// Laid out alone on a fourth row below the keys, centred and one key high. No caption is
        /// set for it anywhere in this class. It appends a plain space without going through
        /// AddCharacter.
        /// </summary>
        private VelvoVex.Controls.Button.rrButton spaceButton;
        private VelvoVex.Controls.Button.rrButton row3Key3Button;
        /// <summary>
        /// Placed by the layout as the ninth key of row 3, and counted in that row's width when the
        /// row is centred. Its caption comes from FormatControls2.
        /// </summary>
        private VelvoVex.Controls.Button.rrButton backspaceButton;
        private VelvoVex.Controls.Button.rrButton row3Key8Button;
        private VelvoVex.Controls.Button.rrButton row3Key5Button;
        private VelvoVex.Controls.Button.rrButton row3Key2Button;
        private VelvoVex.Controls.Button.rrButton row3Key4Button;
        private VelvoVex.Controls.Button.rrButton row3Key6Button;
        private VelvoVex.Controls.Button.rrButton row3Key1Button;
        private VelvoVex.Controls.Button.rrButton row3Key7Button;
        private VelvoVex.Controls.Button.rrButton row2Key3Button;
        private VelvoVex.Controls.Button.rrButton row2Key10Button;
        private VelvoVex.Controls.Button.rrButton row2Key9Button;
        private VelvoVex.Controls.Button.rrButton row2Key8Button;
        private VelvoVex.Controls.Button.rrButton row2Key5Button;
        private VelvoVex.Controls.Button.rrButton row2Key2Button;
        private VelvoVex.Controls.Button.rrButton row2Key4Button;
        private VelvoVex.Controls.Button.rrButton row2Key6Button;
        private VelvoVex.Controls.Button.rrButton row2Key1Button;
        private VelvoVex.Controls.Button.rrButton row2Key7Button;
        /// <summary>
        /// The only child of topPanel. It closes the dialog without touching the database. Its size
        /// comes from the top bar's height and the client width, not from the input panel, so it
        /// keeps scaling even when the panel is held at its minimum size.
        /// </summary>
        private VelvoVex.Controls.Button.rrButton cancelButton;
        /// <summary>
        /// Parent of the name display, the notice, the finish button and every key. All of their
        /// coordinates are therefore relative to this panel, and the layout computes them from its
        /// width and height.
        /// </summary>
        private Panel inputPanel;
        /// <summary>
        /// Docked to the top of the form, so the layout sets only its height. The dock supplies its
        /// width and its position at the top edge.
        /// </summary>
        private Panel topPanel;
        private VelvoVex.Controls.TextCtrl.rrLabelBase promptLabel;
        /// <summary>
        /// The name buffer for the whole dialog. Letter keys append to its Text through
        /// AddCharacter, and the punctuation and space keys append directly. Backspace trims the
        /// last character, and Finish_Click reads it for the empty check and for the insert. Any
        /// change to how the name is stored has to keep all of these in step.
        /// </summary>
        private VelvoVex.Controls.TextCtrl.rrLabelBase nameLabel;
        private System.ComponentModel.Container components;

        /// <summary>
        /// When true, every letter is upper-cased wherever it falls, and autoCapitals is not
        /// consulted. It starts false. While it stays false, the autoCapitals rule in AddCharacter
        /// decides.
        /// </summary>
        private bool capitalsOn;
        /// <summary>
        /// When on, the first letter of the name and each letter after a space are upper-cased.
        /// </summary>
        private bool autoCapitals = true;

        #region Size details

        /// <summary>
        /// The layout proportions. Panel width is a percentage of the client width, and panel
        /// height is a percentage of that panel width. Values inside the panel are percentages of
        /// the panel's width or height as used in FormatAllInputButtons.
        /// </summary>
        private float inputPanelWidthPercent = 85.0f;
        /// <summary>
        /// Because this is a percentage of the panel width rather than of the client height, the
        /// panel keeps a fixed width-to-height ratio of about 100 to 59. A 781-wide panel is 460
        /// high however tall the window is.
        /// </summary>
        private float inputPanelHeightPercent = 59.0f;
        /// <summary>
        /// The smallest panel size. When the proportional width falls below this, both values
        /// replace the proportional ones.
        /// </summary>
        private Int32 inputPanelMinWidth = 664;
        /// <summary>
        /// With the 85 percent width, the switch to these minimums happens when the client is
        /// narrower than 782 pixels. At 781, 781 / 100 * 85 = 663.85 truncates to 663, which is
        /// below 664. At 782 the result 664.7 truncates to 664, which passes the test and stays
        /// proportional.
        /// </summary>
        private Int32 inputPanelMinHeight = 392;

        /// <summary>
        /// Unlike the panel values below it, this is a percentage of the client height. The top bar
        /// therefore grows with tall windows even when the input panel is held at its minimum size.
        /// </summary>
        private float topPanelHeightPercent = 9.836f;
        /// <summary>
        /// A percentage of the top bar's height, not of the client. The Cancel button therefore
        /// always fits inside the bar, and the leftover height is split evenly above and below it.
        /// </summary>
        private float cancelButtonHeightPercent = 55.556f;
        /// <summary>
        /// A percentage of the whole client width, not of the top bar or the panel. A wide but
        /// short window therefore gives a long, thin Cancel button.
        /// </summary>
        private float cancelButtonWidthPercent = 16.667f;
        /// <summary>
        /// The top of the first key row, as a percentage of the panel height. Later rows are
        /// stepped by the key size and gap, which come from the panel width. Where the space bar
        /// ends therefore depends on both panel dimensions.
        /// </summary>
        private float keyboardTopPercent = 40.816f;
        /// <summary>
        /// The key side and the gap are both percentages of the panel width. Eleven keys and ten
        /// gaps take 11 * 7.229 + 10 * 1.205 = 91.569 percent, which leaves a margin on both sides
        /// of the longest row.
        /// </summary>
        private float keyWidthPercent = 7.229f;
        /// <summary>
        /// Key size and gap are each truncated to whole pixels on their own, so the real row width
        /// can fall a few pixels short of the percentage total. Each row's starting x is computed
        /// from the truncated values, so the rows still centre.
        /// </summary>
        private float keyGapPercent = 1.205f;
        /// <summary>
        /// A percentage of the panel width. The space bar is centred on its own and is not aligned
        /// to any key column.
        /// </summary>
        private float spaceButtonWidthPercent = 53.012f;
        /// <summary>
        /// This value and the ones after it up to the finish button are percentages of the input
        /// panel. Tops and heights are taken from the panel height and widths from the panel width.
        /// </summary>
        private float noticeHeightPercent = 8.163f;
        private float noticeTopPercent = 6.122f;
        /// <summary>
        /// The name box starts at 16.327 percent of the panel height. With its 6.122 percent
        /// height, it ends at about 22.4 percent, which is above the finish button's top.
        /// </summary>
        private float nameTopPercent = 16.327f;
        private float nameWidthPercent = 63.554f;
        private float nameHeightPercent = 6.122f;
        /// <summary>
        /// The finish button ends at 26.531 + 10.204 = 36.735 percent of the panel height. That is
        /// below the keyboard's start at 40.816 percent, so the button and the keys do not overlap.
        /// </summary>
        private float finishButtonTopPercent = 26.531f;
        private float finishButtonWidthPercent = 26.506f;
        private float finishButtonHeightPercent = 10.204f;

        #endregion

        /// <summary>
        /// Builds the dialog and shows it modally from inside the constructor, so the constructor
        /// returns only after the dialog has closed. Everything that Finish_Click reads must be
        /// assigned before ShowDialog.
        /// </summary>
        public VisitorEnterNameForm(VelvoVex.Linkage link, FormLoadInfo forminfo, long lk_comps_id)
            : base()
        {
            // The controls must exist before FormatControls2 sets their texts and before
            // ActivateControls sets their colours.
            Controls_Create();
            // This sets only Text values, so it depends on the controls existing and on nothing
            // else. It does not need the linkage, the client id or any layout.
            FormatControls2();

            // linkage is read only in Finish_Click, and clientId only in the two INSERT statements
            // there. Both only need to be set before ShowDialog starts accepting clicks.
            linkage = link;
            clientId = lk_comps_id;

            // FormatForm runs after the controls are created and the fields are set. Any size
            // change it causes reaches OnSizeChanged with every control already in place.
            FormatForm(forminfo);

            // The colours applied here replace the ones set in Controls_Create, so the display
            // settings win.
            ActivateControls();

            // Replaces the design-time title assigned near the end of Controls_Create with the
            // product name from settings. The window shows this title, not the class name.
            this.Text = TM.Settings.tmSettings.ServiceProductName;

            // Blocks until the dialog closes through Cancel_Click or Finish_Click.
            this.ShowDialog();
        }

        /// <summary>
        /// Disposes the component container only when it was created. The child controls are
        /// released by the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // The base call runs on both paths, with disposing true and false. The local container
            // is handled first.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control with its design-time size and position. These positions only hold
        /// until the first layout pass, which recalculates all keyboard and label geometry from the
        /// percentages above.
        /// </summary>
        private void Controls_Create()
        {
            // Every control is constructed first, before any property is set or any control is
            // added to a parent. Every field is therefore non-null by the time the configuration
            // blocks below refer to each other.
            this.finishButton = new VelvoVex.Controls.Button.rrButton();
            this.row1Key1Button = new VelvoVex.Controls.Button.rrButton();
            this.noticeLabel = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.row1Key2Button = new VelvoVex.Controls.Button.rrButton();
            this.row1Key3Button = new VelvoVex.Controls.Button.rrButton();
            this.row1Key6Button = new VelvoVex.Controls.Button.rrButton();
            this.row1Key5Button = new VelvoVex.Controls.Button.rrButton();
            this.row1Key4Button = new VelvoVex.Controls.Button.rrButton();
            this.row1Key9Button = new VelvoVex.Controls.Button.rrButton();
            this.row1Key8Button = new VelvoVex.Controls.Button.rrButton();
            this.row1Key7Button = new VelvoVex.Controls.Button.rrButton();
            this.row1Key10Button = new VelvoVex.Controls.Button.rrButton();
            this.row1Key11Button = new VelvoVex.Controls.Button.rrButton();
            this.inputPanel = new System.Windows.Forms.Panel();
            this.nameLabel = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.row2Key1Button = new VelvoVex.Controls.Button.rrButton();
            this.row2Key2Button = new VelvoVex.Controls.Button.rrButton();
            this.row2Key3Button = new VelvoVex.Controls.Button.rrButton();
            this.row2Key4Button = new VelvoVex.Controls.Button.rrButton();
            this.row2Key5Button = new VelvoVex.Controls.Button.rrButton();
            this.row2Key6Button = new VelvoVex.Controls.Button.rrButton();
            this.row2Key7Button = new VelvoVex.Controls.Button.rrButton();
            this.row2Key8Button = new VelvoVex.Controls.Button.rrButton();
            this.row2Key9Button = new VelvoVex.Controls.Button.rrButton();
            this.row2Key10Button = new VelvoVex.Controls.Button.rrButton();
            this.row3Key1Button = new VelvoVex.Controls.Button.rrButton();
            this.row3Key2Button = new VelvoVex.Controls.Button.rrButton();
            this.row3Key3Button = new VelvoVex.Controls.Button.rrButton();
            this.row3Key4Button = new VelvoVex.Controls.Button.rrButton();
            this.row3Key5Button = new VelvoVex.Controls.Button.rrButton();
            this.row3Key6Button = new VelvoVex.Controls.Button.rrButton();
            this.row3Key7Button = new VelvoVex.Controls.Button.rrButton();
            this.row3Key8Button = new VelvoVex.Controls.Button.rrButton();
            this.backspaceButton = new VelvoVex.Controls.Button.rrButton();
            this.spaceButton = new VelvoVex.Controls.Button.rrButton();
            this.promptLabel = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.cancelButton = new VelvoVex.Controls.Button.rrButton();
            this.topPanel = new System.Windows.Forms.Panel();
            // Layout is suspended while the children are added and configured, so the panels are
            // not laid out again after every change. It is resumed at the end of this method.
            this.inputPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // finishButton
            // 
            this.finishButton.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.finishButton.ButtonColour = System.Drawing.SystemColors.Control;
            this.finishButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.finishButton.FlatAppearance.BorderSize = 0;
            this.finishButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.finishButton.Font = new System.Drawing.Font("Arial", 8.6F, System.Drawing.FontStyle.Bold);
            this.finishButton.FontAutoSize = true;
            this.finishButton.FontAutoSizePercentage = 20F;
            this.finishButton.ForeColor = System.Drawing.SystemColors.WindowText;
            // Like every design-time Location and Size on the panel's children, this is
            // overwritten by FormatAllInputButtons once the base form reports itself loaded.
            // Editing these values has no lasting effect on the layout.
            this.finishButton.Location = new System.Drawing.Point(293, 112);
            this.finishButton.Name = "CancelBtn";
            this.finishButton.Size = new System.Drawing.Size(211, 43);
            this.finishButton.StGeorge = false;
            this.finishButton.TabIndex = 2;
            // FormatControls2 replaces this caption with a language lookup after Controls_Create
            // returns, so this design-time text is not what the visitor sees.
            this.finishButton.Text = "Cancel";
            this.finishButton.UseDefaultScheme = false;
            this.finishButton.UseVisualStyleBackColor = false;
            // This is the only handler on the finish button. It reads nameLabel.Text at click
            // time, so it stores whatever the key handlers have built up by then.
            this.finishButton.Click += new System.EventHandler(Finish_Click);
            // 
            // row1Key1Button
            // 
            this.row1Key1Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row1Key1Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row1Key1Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row1Key1Button.FlatAppearance.BorderSize = 0;
            this.row1Key1Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row1Key1Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row1Key1Button.FontAutoSize = true;
            this.row1Key1Button.FontAutoSizePercentage = 20.833F;
            this.row1Key1Button.ForeColor = System.Drawing.SystemColors.WindowText;
            // Design-time x positions in row 1 step by 67 or 68 pixels (19, 86, 154, 221 and so
            // on). The layout pass replaces them with a uniform step of keySize + keyGap.
            this.row1Key1Button.Location = new System.Drawing.Point(19, 172);
            this.row1Key1Button.Name = "QButton";
            this.row1Key1Button.Size = new System.Drawing.Size(58, 52);
            this.row1Key1Button.StGeorge = false;
            this.row1Key1Button.TabIndex = 3;
            this.row1Key1Button.Text = "Q";
            this.row1Key1Button.UseDefaultScheme = false;
            this.row1Key1Button.UseVisualStyleBackColor = false;
            // Each letter key's handler passes one fixed letter to AddCharacter. The key's
            // position in the row has no effect on what it types.
            this.row1Key1Button.Click += new System.EventHandler(KeyQ_Click);
            // 
            // noticeLabel
            // 
            this.noticeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.noticeLabel.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185))))); ;
            this.noticeLabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.noticeLabel.ForeColor = System.Drawing.Color.MediumBlue;
            this.noticeLabel.Location = new System.Drawing.Point(10, 26);
            this.noticeLabel.Name = "NoticeText";
            this.noticeLabel.Size = new System.Drawing.Size(780, 34);
            this.noticeLabel.TabIndex = 0;
            // FormatControls2 does not replace this text, unlike the four captions it sets, so the
            // notice shows this wording as written here.
            this.noticeLabel.Text = "Please enter name";
            this.noticeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // row1Key2Button
            // 
            this.row1Key2Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row1Key2Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row1Key2Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row1Key2Button.FlatAppearance.BorderSize = 0;
            this.row1Key2Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row1Key2Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row1Key2Button.FontAutoSize = true;
            this.row1Key2Button.FontAutoSizePercentage = 20.833F;
            this.row1Key2Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row1Key2Button.Location = new System.Drawing.Point(86, 172);
            this.row1Key2Button.Name = "WButton";
            this.row1Key2Button.Size = new System.Drawing.Size(58, 52);
            this.row1Key2Button.StGeorge = false;
            this.row1Key2Button.TabIndex = 4;
            this.row1Key2Button.Text = "W";
            this.row1Key2Button.UseDefaultScheme = false;
            this.row1Key2Button.UseVisualStyleBackColor = false;
            this.row1Key2Button.Click += new System.EventHandler(KeyW_Click);
            // 
            // row1Key3Button
            // 
            this.row1Key3Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row1Key3Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row1Key3Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row1Key3Button.FlatAppearance.BorderSize = 0;
            this.row1Key3Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row1Key3Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row1Key3Button.FontAutoSize = true;
            this.row1Key3Button.FontAutoSizePercentage = 20.833F;
            this.row1Key3Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row1Key3Button.Location = new System.Drawing.Point(154, 172);
            this.row1Key3Button.Name = "EButton";
            this.row1Key3Button.Size = new System.Drawing.Size(57, 52);
            this.row1Key3Button.StGeorge = false;
            this.row1Key3Button.TabIndex = 5;
            this.row1Key3Button.Text = "E";
            this.row1Key3Button.UseDefaultScheme = false;
            this.row1Key3Button.UseVisualStyleBackColor = false;
            this.row1Key3Button.Click += new System.EventHandler(KeyE_Click);
            // 
            // row1Key6Button
            // 
            this.row1Key6Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row1Key6Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row1Key6Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row1Key6Button.FlatAppearance.BorderSize = 0;
            this.row1Key6Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row1Key6Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row1Key6Button.FontAutoSize = true;
            this.row1Key6Button.FontAutoSizePercentage = 20.833F;
            this.row1Key6Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row1Key6Button.Location = new System.Drawing.Point(355, 172);
            this.row1Key6Button.Name = "IButton";
            this.row1Key6Button.Size = new System.Drawing.Size(58, 52);
            this.row1Key6Button.StGeorge = false;
            this.row1Key6Button.TabIndex = 8;
            this.row1Key6Button.Text = "Y";
            this.row1Key6Button.UseDefaultScheme = false;
            this.row1Key6Button.UseVisualStyleBackColor = false;
            this.row1Key6Button.Click += new System.EventHandler(KeyY_Click);
            // 
            // row1Key5Button
            // 
            this.row1Key5Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row1Key5Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row1Key5Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row1Key5Button.FlatAppearance.BorderSize = 0;
            this.row1Key5Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row1Key5Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row1Key5Button.FontAutoSize = true;
            this.row1Key5Button.FontAutoSizePercentage = 20.833F;
            this.row1Key5Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row1Key5Button.Location = new System.Drawing.Point(288, 172);
            this.row1Key5Button.Name = "UButton";
            this.row1Key5Button.Size = new System.Drawing.Size(58, 52);
            this.row1Key5Button.StGeorge = false;
            this.row1Key5Button.TabIndex = 7;
            this.row1Key5Button.Text = "U";
            this.row1Key5Button.UseDefaultScheme = false;
            this.row1Key5Button.UseVisualStyleBackColor = false;
            this.row1Key5Button.Click += new System.EventHandler(KeyU_Click);
            // 
            // row1Key4Button
            // 
            this.row1Key4Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row1Key4Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row1Key4Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row1Key4Button.FlatAppearance.BorderSize = 0;
            this.row1Key4Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row1Key4Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row1Key4Button.FontAutoSize = true;
            this.row1Key4Button.FontAutoSizePercentage = 20.833F;
            this.row1Key4Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row1Key4Button.Location = new System.Drawing.Point(221, 172);
            this.row1Key4Button.Name = "YButton";
            this.row1Key4Button.Size = new System.Drawing.Size(57, 52);
            this.row1Key4Button.StGeorge = false;
            this.row1Key4Button.TabIndex = 6;
            this.row1Key4Button.Text = "S";
            this.row1Key4Button.UseDefaultScheme = false;
            this.row1Key4Button.UseVisualStyleBackColor = false;
            this.row1Key4Button.Click += new System.EventHandler(KeyS_Click);
            // 
            // row1Key9Button
            // 
            this.row1Key9Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row1Key9Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row1Key9Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row1Key9Button.FlatAppearance.BorderSize = 0;
            this.row1Key9Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row1Key9Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row1Key9Button.FontAutoSize = true;
            this.row1Key9Button.FontAutoSizePercentage = 20.833F;
            this.row1Key9Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row1Key9Button.Location = new System.Drawing.Point(557, 172);
            this.row1Key9Button.Name = "PButton";
            this.row1Key9Button.Size = new System.Drawing.Size(57, 52);
            this.row1Key9Button.StGeorge = false;
            this.row1Key9Button.TabIndex = 11;
            this.row1Key9Button.Text = "O";
            this.row1Key9Button.UseDefaultScheme = false;
            this.row1Key9Button.UseVisualStyleBackColor = false;
            this.row1Key9Button.Click += new System.EventHandler(KeyO_Click);
            // 
            // row1Key8Button
            // 
            this.row1Key8Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row1Key8Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row1Key8Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row1Key8Button.FlatAppearance.BorderSize = 0;
            this.row1Key8Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row1Key8Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row1Key8Button.FontAutoSize = true;
            this.row1Key8Button.FontAutoSizePercentage = 20.833F;
            this.row1Key8Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row1Key8Button.Location = new System.Drawing.Point(490, 172);
            this.row1Key8Button.Name = "OButton";
            this.row1Key8Button.Size = new System.Drawing.Size(57, 52);
            this.row1Key8Button.StGeorge = false;
            this.row1Key8Button.TabIndex = 10;
            this.row1Key8Button.Text = "I";
            this.row1Key8Button.UseDefaultScheme = false;
            this.row1Key8Button.UseVisualStyleBackColor = false;
            this.row1Key8Button.Click += new System.EventHandler(KeyI_Click);
            // 
            // row1Key7Button
            // 
            this.row1Key7Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row1Key7Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row1Key7Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row1Key7Button.FlatAppearance.BorderSize = 0;
            this.row1Key7Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row1Key7Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row1Key7Button.FontAutoSize = true;
            this.row1Key7Button.FontAutoSizePercentage = 20.833F;
            this.row1Key7Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row1Key7Button.Location = new System.Drawing.Point(422, 172);
            this.row1Key7Button.Name = "NButton";
            this.row1Key7Button.Size = new System.Drawing.Size(58, 52);
            this.row1Key7Button.StGeorge = false;
            this.row1Key7Button.TabIndex = 9;
            this.row1Key7Button.Text = "R";
            this.row1Key7Button.UseDefaultScheme = false;
            this.row1Key7Button.UseVisualStyleBackColor = false;
            this.row1Key7Button.Click += new System.EventHandler(KeyR_Click);
            // 
            // row1Key10Button
            // 
            this.row1Key10Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row1Key10Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row1Key10Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row1Key10Button.FlatAppearance.BorderSize = 0;
            this.row1Key10Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row1Key10Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row1Key10Button.FontAutoSize = true;
            this.row1Key10Button.FontAutoSizePercentage = 20.833F;
            this.row1Key10Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row1Key10Button.Location = new System.Drawing.Point(624, 172);
            this.row1Key10Button.Name = "RButton";
            this.row1Key10Button.Size = new System.Drawing.Size(58, 52);
            this.row1Key10Button.StGeorge = false;
            this.row1Key10Button.TabIndex = 14;
            this.row1Key10Button.Text = "P";
            this.row1Key10Button.UseDefaultScheme = false;
            this.row1Key10Button.UseVisualStyleBackColor = false;
            this.row1Key10Button.Click += new System.EventHandler(KeyP_Click);
            // 
            // row1Key11Button
            // 
            this.row1Key11Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row1Key11Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row1Key11Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row1Key11Button.FlatAppearance.BorderSize = 0;
            this.row1Key11Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row1Key11Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row1Key11Button.FontAutoSize = true;
            this.row1Key11Button.FontAutoSizePercentage = 20.833F;
            this.row1Key11Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row1Key11Button.Location = new System.Drawing.Point(691, 172);
            this.row1Key11Button.Name = "TButton";
            this.row1Key11Button.Size = new System.Drawing.Size(58, 52);
            this.row1Key11Button.StGeorge = false;
            this.row1Key11Button.TabIndex = 13;
            // The full stop key ends row 1. Its handler appends directly and does not go through
            // AddCharacter.
            this.row1Key11Button.Text = ".";
            this.row1Key11Button.UseDefaultScheme = false;
            this.row1Key11Button.UseVisualStyleBackColor = false;
            this.row1Key11Button.Click += new System.EventHandler(FullStop_Click);
            // 
            // inputPanel
            // 
            this.inputPanel.Controls.Add(this.nameLabel);
            this.inputPanel.Controls.Add(this.row1Key3Button);
            this.inputPanel.Controls.Add(this.finishButton);
            this.inputPanel.Controls.Add(this.noticeLabel);
            this.inputPanel.Controls.Add(this.row1Key10Button);
            this.inputPanel.Controls.Add(this.row1Key11Button);
            this.inputPanel.Controls.Add(this.row1Key9Button);
            this.inputPanel.Controls.Add(this.row1Key8Button);
            this.inputPanel.Controls.Add(this.row1Key5Button);
            this.inputPanel.Controls.Add(this.row1Key2Button);
            this.inputPanel.Controls.Add(this.row1Key4Button);
            this.inputPanel.Controls.Add(this.row1Key6Button);
            this.inputPanel.Controls.Add(this.row1Key1Button);
            this.inputPanel.Controls.Add(this.row1Key7Button);
            this.inputPanel.Controls.Add(this.row2Key1Button);
            this.inputPanel.Controls.Add(this.row2Key2Button);
            this.inputPanel.Controls.Add(this.row2Key3Button);
            this.inputPanel.Controls.Add(this.row2Key4Button);
            this.inputPanel.Controls.Add(this.row2Key5Button);
            this.inputPanel.Controls.Add(this.row2Key6Button);
            this.inputPanel.Controls.Add(this.row2Key7Button);
            this.inputPanel.Controls.Add(this.row2Key8Button);
            this.inputPanel.Controls.Add(this.row2Key9Button);
            this.inputPanel.Controls.Add(this.row2Key10Button);
            this.inputPanel.Controls.Add(this.row3Key1Button);
            this.inputPanel.Controls.Add(this.row3Key2Button);
            this.inputPanel.Controls.Add(this.row3Key3Button);
            this.inputPanel.Controls.Add(this.row3Key4Button);
            this.inputPanel.Controls.Add(this.row3Key5Button);
            this.inputPanel.Controls.Add(this.row3Key6Button);
            this.inputPanel.Controls.Add(this.row3Key7Button);
            this.inputPanel.Controls.Add(this.row3Key8Button);
            this.inputPanel.Controls.Add(this.backspaceButton);
            this.inputPanel.Controls.Add(this.spaceButton);
            // FormatInputPanel replaces this location and size on the first layout pass. Until
            // then, the panel sits at these design-time values.
            this.inputPanel.Location = new System.Drawing.Point(38, 52);
            this.inputPanel.Name = "InputPanel";
            this.inputPanel.Size = new System.Drawing.Size(797, 422);
            this.inputPanel.TabIndex = 15;
            this.inputPanel.Paint += new System.Windows.Forms.PaintEventHandler(InputPanel_Paint);
            // 
            // nameLabel
            // 
            this.nameLabel.Border = true;
            this.nameLabel.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185))))); ;
            this.nameLabel.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.nameLabel.FontAutoSize = true;
            this.nameLabel.FontAutoSizePercentage = 50F;
            this.nameLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nameLabel.Location = new System.Drawing.Point(144, 69);
            this.nameLabel.Name = "NameText";
            this.nameLabel.Size = new System.Drawing.Size(509, 26);
            this.nameLabel.TabIndex = 15;
            // No Text is assigned here. AddCharacter treats a zero-length Text as the start of a
            // word, and Finish_Click treats it as no name entered.
            this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // row2Key1Button
            // 
            this.row2Key1Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row2Key1Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row2Key1Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row2Key1Button.FlatAppearance.BorderSize = 0;
            this.row2Key1Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row2Key1Button.Font = new System.Drawing.Font("Arial", 10.62483F, System.Drawing.FontStyle.Bold);
            this.row2Key1Button.FontAutoSize = true;
            this.row2Key1Button.FontAutoSizePercentage = 20.833F;
            this.row2Key1Button.ForeColor = System.Drawing.SystemColors.WindowText;
            // Row 2 starts further right than row 1 at design time (58 against 19) because it has
            // one key fewer. The layout pass keeps a similar offset by centring each row on its
            // own key count.
            this.row2Key1Button.Location = new System.Drawing.Point(58, 233);
            this.row2Key1Button.Name = "AButton";
            this.row2Key1Button.Size = new System.Drawing.Size(57, 51);
            this.row2Key1Button.StGeorge = false;
            this.row2Key1Button.TabIndex = 16;
            this.row2Key1Button.Text = "A";
            this.row2Key1Button.UseDefaultScheme = false;
            this.row2Key1Button.UseVisualStyleBackColor = false;
            this.row2Key1Button.Click += new System.EventHandler(KeyA_Click);
            // 
            // row2Key2Button
            // 
            this.row2Key2Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row2Key2Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row2Key2Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row2Key2Button.FlatAppearance.BorderSize = 0;
            this.row2Key2Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row2Key2Button.Font = new System.Drawing.Font("Arial", 10.62483F, System.Drawing.FontStyle.Bold);
            this.row2Key2Button.FontAutoSize = true;
            this.row2Key2Button.FontAutoSizePercentage = 20.833F;
            this.row2Key2Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row2Key2Button.Location = new System.Drawing.Point(125, 233);
            this.row2Key2Button.Name = "SButton";
            this.row2Key2Button.Size = new System.Drawing.Size(57, 51);
            this.row2Key2Button.StGeorge = false;
            this.row2Key2Button.TabIndex = 17;
            this.row2Key2Button.Text = "T";
            this.row2Key2Button.UseDefaultScheme = false;
            this.row2Key2Button.UseVisualStyleBackColor = false;
            this.row2Key2Button.Click += new System.EventHandler(KeyT_Click);
            // 
            // row2Key3Button
            // 
            this.row2Key3Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row2Key3Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row2Key3Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row2Key3Button.FlatAppearance.BorderSize = 0;
            this.row2Key3Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row2Key3Button.Font = new System.Drawing.Font("Arial", 10.62483F, System.Drawing.FontStyle.Bold);
            this.row2Key3Button.FontAutoSize = true;
            this.row2Key3Button.FontAutoSizePercentage = 20.833F;
            this.row2Key3Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row2Key3Button.Location = new System.Drawing.Point(192, 233);
            this.row2Key3Button.Name = "DButton";
            this.row2Key3Button.Size = new System.Drawing.Size(58, 51);
            this.row2Key3Button.StGeorge = false;
            this.row2Key3Button.TabIndex = 18;
            this.row2Key3Button.Text = "D";
            this.row2Key3Button.UseDefaultScheme = false;
            this.row2Key3Button.UseVisualStyleBackColor = false;
            this.row2Key3Button.Click += new System.EventHandler(KeyD_Click);
            // 
            // row2Key4Button
            // 
            this.row2Key4Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row2Key4Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row2Key4Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row2Key4Button.FlatAppearance.BorderSize = 0;
            this.row2Key4Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row2Key4Button.Font = new System.Drawing.Font("Arial", 10.62483F, System.Drawing.FontStyle.Bold);
            this.row2Key4Button.FontAutoSize = true;
            this.row2Key4Button.FontAutoSizePercentage = 20.833F;
            this.row2Key4Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row2Key4Button.Location = new System.Drawing.Point(259, 233);
            this.row2Key4Button.Name = "FButton";
            this.row2Key4Button.Size = new System.Drawing.Size(58, 51);
            this.row2Key4Button.StGeorge = false;
            this.row2Key4Button.TabIndex = 19;
            this.row2Key4Button.Text = "F";
            this.row2Key4Button.UseDefaultScheme = false;
            this.row2Key4Button.UseVisualStyleBackColor = false;
            this.row2Key4Button.Click += new System.EventHandler(KeyF_Click);
            // 
            // row2Key5Button
            // 
            this.row2Key5Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row2Key5Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row2Key5Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row2Key5Button.FlatAppearance.BorderSize = 0;
            this.row2Key5Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row2Key5Button.Font = new System.Drawing.Font("Arial", 10.62483F, System.Drawing.FontStyle.Bold);
            this.row2Key5Button.FontAutoSize = true;
            this.row2Key5Button.FontAutoSizePercentage = 20.833F;
            this.row2Key5Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row2Key5Button.Location = new System.Drawing.Point(326, 233);
            this.row2Key5Button.Name = "GButton";
            this.row2Key5Button.Size = new System.Drawing.Size(58, 51);
            this.row2Key5Button.StGeorge = false;
            this.row2Key5Button.TabIndex = 20;
            this.row2Key5Button.Text = "G";
            this.row2Key5Button.UseDefaultScheme = false;
            this.row2Key5Button.UseVisualStyleBackColor = false;
            this.row2Key5Button.Click += new System.EventHandler(KeyG_Click);
            // 
            // row2Key6Button
            // 
            this.row2Key6Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row2Key6Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row2Key6Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row2Key6Button.FlatAppearance.BorderSize = 0;
            this.row2Key6Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row2Key6Button.Font = new System.Drawing.Font("Arial", 10.62483F, System.Drawing.FontStyle.Bold);
            this.row2Key6Button.FontAutoSize = true;
            this.row2Key6Button.FontAutoSizePercentage = 20.833F;
            this.row2Key6Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row2Key6Button.Location = new System.Drawing.Point(394, 233);
            this.row2Key6Button.Name = "HButton";
            this.row2Key6Button.Size = new System.Drawing.Size(57, 51);
            this.row2Key6Button.StGeorge = false;
            this.row2Key6Button.TabIndex = 21;
            this.row2Key6Button.Text = "H";
            this.row2Key6Button.UseDefaultScheme = false;
            this.row2Key6Button.UseVisualStyleBackColor = false;
            this.row2Key6Button.Click += new System.EventHandler(KeyH_Click);
            // 
            // row2Key7Button
            // 
            this.row2Key7Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row2Key7Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row2Key7Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row2Key7Button.FlatAppearance.BorderSize = 0;
            this.row2Key7Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row2Key7Button.Font = new System.Drawing.Font("Arial", 10.62483F, System.Drawing.FontStyle.Bold);
            this.row2Key7Button.FontAutoSize = true;
            this.row2Key7Button.FontAutoSizePercentage = 20.833F;
            this.row2Key7Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row2Key7Button.Location = new System.Drawing.Point(461, 233);
            this.row2Key7Button.Name = "JButton";
            this.row2Key7Button.Size = new System.Drawing.Size(57, 51);
            this.row2Key7Button.StGeorge = false;
            this.row2Key7Button.TabIndex = 22;
            this.row2Key7Button.Text = "J";
            this.row2Key7Button.UseDefaultScheme = false;
            this.row2Key7Button.UseVisualStyleBackColor = false;
            this.row2Key7Button.Click += new System.EventHandler(KeyJ_Click);
            // 
            // row2Key8Button
            // 
            this.row2Key8Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row2Key8Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row2Key8Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row2Key8Button.FlatAppearance.BorderSize = 0;
            this.row2Key8Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row2Key8Button.Font = new System.Drawing.Font("Arial", 10.62483F, System.Drawing.FontStyle.Bold);
            this.row2Key8Button.FontAutoSize = true;
            this.row2Key8Button.FontAutoSizePercentage = 20.833F;
            this.row2Key8Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row2Key8Button.Location = new System.Drawing.Point(528, 233);
            this.row2Key8Button.Name = "KButton";
            this.row2Key8Button.Size = new System.Drawing.Size(58, 51);
            this.row2Key8Button.StGeorge = false;
            this.row2Key8Button.TabIndex = 23;
            this.row2Key8Button.Text = "K";
            this.row2Key8Button.UseDefaultScheme = false;
            this.row2Key8Button.UseVisualStyleBackColor = false;
            this.row2Key8Button.Click += new System.EventHandler(KeyK_Click);
            // 
            // row2Key9Button
            // 
            this.row2Key9Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row2Key9Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row2Key9Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row2Key9Button.FlatAppearance.BorderSize = 0;
            this.row2Key9Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row2Key9Button.Font = new System.Drawing.Font("Arial", 10.62483F, System.Drawing.FontStyle.Bold);
            this.row2Key9Button.FontAutoSize = true;
            this.row2Key9Button.FontAutoSizePercentage = 20.833F;
            this.row2Key9Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row2Key9Button.Location = new System.Drawing.Point(595, 233);
            this.row2Key9Button.Name = "LButton";
            this.row2Key9Button.Size = new System.Drawing.Size(58, 51);
            this.row2Key9Button.StGeorge = false;
            this.row2Key9Button.TabIndex = 24;
            this.row2Key9Button.Text = "L";
            this.row2Key9Button.UseDefaultScheme = false;
            this.row2Key9Button.UseVisualStyleBackColor = false;
            this.row2Key9Button.Click += new System.EventHandler(KeyL_Click);
            // 
            // row2Key10Button
            // 
            this.row2Key10Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row2Key10Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row2Key10Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row2Key10Button.FlatAppearance.BorderSize = 0;
            this.row2Key10Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row2Key10Button.Font = new System.Drawing.Font("Arial", 10.62483F, System.Drawing.FontStyle.Bold);
            this.row2Key10Button.FontAutoSize = true;
            this.row2Key10Button.FontAutoSizePercentage = 20.833F;
            this.row2Key10Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row2Key10Button.Location = new System.Drawing.Point(662, 233);
            this.row2Key10Button.Name = "MButton";
            this.row2Key10Button.Size = new System.Drawing.Size(58, 51);
            this.row2Key10Button.StGeorge = false;
            this.row2Key10Button.TabIndex = 25;
            // The hyphen ends row 2. Its handler appends directly and bypasses AddCharacter, so it
            // never changes case and never starts a capitalised word.
            this.row2Key10Button.Text = "-";
            this.row2Key10Button.UseDefaultScheme = false;
            this.row2Key10Button.UseVisualStyleBackColor = false;
            this.row2Key10Button.Click += new System.EventHandler(Hyphen_Click);
            // 
            // row3Key1Button
            // 
            this.row3Key1Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row3Key1Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row3Key1Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row3Key1Button.FlatAppearance.BorderSize = 0;
            this.row3Key1Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row3Key1Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row3Key1Button.FontAutoSize = true;
            this.row3Key1Button.FontAutoSizePercentage = 20.833F;
            this.row3Key1Button.ForeColor = System.Drawing.SystemColors.WindowText;
            // Row 3 starts further right again (86) at design time because it has fewer keys than
            // row 2.
            this.row3Key1Button.Location = new System.Drawing.Point(86, 293);
            this.row3Key1Button.Name = "ZButton";
            this.row3Key1Button.Size = new System.Drawing.Size(58, 52);
            this.row3Key1Button.StGeorge = false;
            this.row3Key1Button.TabIndex = 26;
            this.row3Key1Button.Text = "Z";
            this.row3Key1Button.UseDefaultScheme = false;
            this.row3Key1Button.UseVisualStyleBackColor = false;
            this.row3Key1Button.Click += new System.EventHandler(KeyZ_Click);
            // 
            // row3Key2Button
            // 
            this.row3Key2Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row3Key2Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row3Key2Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row3Key2Button.FlatAppearance.BorderSize = 0;
            this.row3Key2Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row3Key2Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row3Key2Button.FontAutoSize = true;
            this.row3Key2Button.FontAutoSizePercentage = 20.833F;
            this.row3Key2Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row3Key2Button.Location = new System.Drawing.Point(154, 293);
            this.row3Key2Button.Name = "XButton";
            this.row3Key2Button.Size = new System.Drawing.Size(57, 52);
            this.row3Key2Button.StGeorge = false;
            this.row3Key2Button.TabIndex = 27;
            this.row3Key2Button.Text = "X";
            this.row3Key2Button.UseDefaultScheme = false;
            this.row3Key2Button.UseVisualStyleBackColor = false;
            this.row3Key2Button.Click += new System.EventHandler(KeyX_Click);
            // 
            // row3Key3Button
            // 
            this.row3Key3Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row3Key3Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row3Key3Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row3Key3Button.FlatAppearance.BorderSize = 0;
            this.row3Key3Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row3Key3Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row3Key3Button.FontAutoSize = true;
            this.row3Key3Button.FontAutoSizePercentage = 20.833F;
            this.row3Key3Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row3Key3Button.Location = new System.Drawing.Point(221, 293);
            this.row3Key3Button.Name = "VButton";
            this.row3Key3Button.Size = new System.Drawing.Size(57, 52);
            this.row3Key3Button.StGeorge = false;
            this.row3Key3Button.TabIndex = 28;
            this.row3Key3Button.Text = "C";
            this.row3Key3Button.UseDefaultScheme = false;
            this.row3Key3Button.UseVisualStyleBackColor = false;
            this.row3Key3Button.Click += new System.EventHandler(KeyC_Click);
            // 
            // row3Key4Button
            // 
            this.row3Key4Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row3Key4Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row3Key4Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row3Key4Button.FlatAppearance.BorderSize = 0;
            this.row3Key4Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row3Key4Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row3Key4Button.FontAutoSize = true;
            this.row3Key4Button.FontAutoSizePercentage = 20.833F;
            this.row3Key4Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row3Key4Button.Location = new System.Drawing.Point(288, 293);
            this.row3Key4Button.Name = "WButton2";
            this.row3Key4Button.Size = new System.Drawing.Size(58, 52);
            this.row3Key4Button.StGeorge = false;
            this.row3Key4Button.TabIndex = 29;
            this.row3Key4Button.Text = "V";
            this.row3Key4Button.UseDefaultScheme = false;
            this.row3Key4Button.UseVisualStyleBackColor = false;
            this.row3Key4Button.Click += new System.EventHandler(KeyV_Click);
            // 
            // row3Key5Button
            // 
            this.row3Key5Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row3Key5Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row3Key5Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row3Key5Button.FlatAppearance.BorderSize = 0;
            this.row3Key5Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row3Key5Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row3Key5Button.FontAutoSize = true;
            this.row3Key5Button.FontAutoSizePercentage = 20.833F;
            this.row3Key5Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row3Key5Button.Location = new System.Drawing.Point(355, 293);
            this.row3Key5Button.Name = "BButton";
            this.row3Key5Button.Size = new System.Drawing.Size(58, 52);
            this.row3Key5Button.StGeorge = false;
            this.row3Key5Button.TabIndex = 30;
            this.row3Key5Button.Text = "B";
            this.row3Key5Button.UseDefaultScheme = false;
            this.row3Key5Button.UseVisualStyleBackColor = false;
            this.row3Key5Button.Click += new System.EventHandler(KeyB_Click);
            // 
            // row3Key6Button
            // 
            this.row3Key6Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row3Key6Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row3Key6Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row3Key6Button.FlatAppearance.BorderSize = 0;
            this.row3Key6Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row3Key6Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row3Key6Button.FontAutoSize = true;
            this.row3Key6Button.FontAutoSizePercentage = 20.833F;
            this.row3Key6Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row3Key6Button.Location = new System.Drawing.Point(422, 293);
            this.row3Key6Button.Name = "NButton2";
            this.row3Key6Button.Size = new System.Drawing.Size(58, 52);
            this.row3Key6Button.StGeorge = false;
            this.row3Key6Button.TabIndex = 31;
            this.row3Key6Button.Text = "N";
            this.row3Key6Button.UseDefaultScheme = false;
            this.row3Key6Button.UseVisualStyleBackColor = false;
            this.row3Key6Button.Click += new System.EventHandler(KeyN_Click);
            // 
            // row3Key7Button
            // 
            this.row3Key7Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row3Key7Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row3Key7Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row3Key7Button.FlatAppearance.BorderSize = 0;
            this.row3Key7Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row3Key7Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row3Key7Button.FontAutoSize = true;
            this.row3Key7Button.FontAutoSizePercentage = 20.833F;
            this.row3Key7Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row3Key7Button.Location = new System.Drawing.Point(490, 293);
            this.row3Key7Button.Name = "OButton2";
            this.row3Key7Button.Size = new System.Drawing.Size(57, 52);
            this.row3Key7Button.StGeorge = false;
            this.row3Key7Button.TabIndex = 32;
            this.row3Key7Button.Text = "M";
            this.row3Key7Button.UseDefaultScheme = false;
            this.row3Key7Button.UseVisualStyleBackColor = false;
            this.row3Key7Button.Click += new System.EventHandler(KeyM_Click);
            // 
            // row3Key8Button
            // 
            this.row3Key8Button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.row3Key8Button.ButtonColour = System.Drawing.SystemColors.Control;
            this.row3Key8Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.row3Key8Button.FlatAppearance.BorderSize = 0;
            this.row3Key8Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.row3Key8Button.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.row3Key8Button.FontAutoSize = true;
            this.row3Key8Button.FontAutoSizePercentage = 20.833F;
            this.row3Key8Button.ForeColor = System.Drawing.SystemColors.WindowText;
            this.row3Key8Button.Location = new System.Drawing.Point(557, 293);
            this.row3Key8Button.Name = "PButton2";
            this.row3Key8Button.Size = new System.Drawing.Size(57, 52);
            this.row3Key8Button.StGeorge = false;
            this.row3Key8Button.TabIndex = 33;
            // The apostrophe key's handler appends directly, like the hyphen and the full stop.
            this.row3Key8Button.Text = "'";
            this.row3Key8Button.UseDefaultScheme = false;
            this.row3Key8Button.UseVisualStyleBackColor = false;
            this.row3Key8Button.Click += new System.EventHandler(Apostrophe_Click);
            // 
            // backspaceButton
            // 
            this.backspaceButton.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.backspaceButton.ButtonColour = System.Drawing.SystemColors.Control;
            this.backspaceButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backspaceButton.FlatAppearance.BorderSize = 0;
            this.backspaceButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.backspaceButton.Font = new System.Drawing.Font("Arial", 10.83316F, System.Drawing.FontStyle.Bold);
            this.backspaceButton.FontAutoSize = true;
            this.backspaceButton.FontAutoSizePercentage = 20.833F;
            this.backspaceButton.ForeColor = System.Drawing.SystemColors.WindowText;
            this.backspaceButton.Location = new System.Drawing.Point(624, 293);
            this.backspaceButton.Name = "MButton2";
            this.backspaceButton.Size = new System.Drawing.Size(58, 52);
            this.backspaceButton.StGeorge = false;
            this.backspaceButton.TabIndex = 34;
            // FormatControls2 replaces this caption with the language text for backspace, so the
            // letter set here is not what the key shows.
            this.backspaceButton.Text = "M";
            this.backspaceButton.UseDefaultScheme = false;
            this.backspaceButton.UseVisualStyleBackColor = false;
            this.backspaceButton.Click += new System.EventHandler(Backspace_Click);
            // 
            // spaceButton
            // 
            this.spaceButton.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.spaceButton.ButtonColour = System.Drawing.SystemColors.Control;
            this.spaceButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spaceButton.FlatAppearance.BorderSize = 0;
            this.spaceButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.spaceButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spaceButton.ForeColor = System.Drawing.SystemColors.WindowText;
            // The space bar's design-time position and width are replaced by the layout pass,
            // which centres it in its own row below the keys.
            this.spaceButton.Location = new System.Drawing.Point(173, 353);
            this.spaceButton.Name = "SpaceButton";
            this.spaceButton.Size = new System.Drawing.Size(422, 52);
            this.spaceButton.StGeorge = false;
            this.spaceButton.TabIndex = 35;
            this.spaceButton.UseDefaultScheme = false;
            this.spaceButton.UseVisualStyleBackColor = false;
            this.spaceButton.Click += new System.EventHandler(Space_Click);
            // 
            // promptLabel
            // 
            this.promptLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.promptLabel.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185))))); ;
            this.promptLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.promptLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.promptLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.promptLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.promptLabel.Location = new System.Drawing.Point(120, 96);
            this.promptLabel.Name = "Notice";
            this.promptLabel.Size = new System.Drawing.Size(424, 24);
            this.promptLabel.TabIndex = 36;
            this.promptLabel.Text = "Please enter name";
            this.promptLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cancelButton.ButtonColour = System.Drawing.SystemColors.Control;
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelButton.Font = new System.Drawing.Font("Arial", 8.4F, System.Drawing.FontStyle.Bold);
            this.cancelButton.FontAutoSize = true;
            this.cancelButton.FontAutoSizePercentage = 40F;
            this.cancelButton.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cancelButton.Location = new System.Drawing.Point(10, 9);
            this.cancelButton.Name = "CancelBtn2";
            this.cancelButton.Size = new System.Drawing.Size(120, 21);
            this.cancelButton.StGeorge = false;
            this.cancelButton.TabIndex = 16;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseDefaultScheme = false;
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(Cancel_Click);
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.cancelButton);
            // Docking takes the top strip of the client area. The input panel is not docked, so
            // FormatInputPanel centres it in the whole client rectangle, including the strip the
            // bar covers.
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "TopPanel";
            this.topPanel.Size = new System.Drawing.Size(919, 39);
            this.topPanel.TabIndex = 17;
            // 
            // VisitorEnterNameForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            // This is the starting client size that drives the first layout. The worked examples
            // in the layout methods use these 919 x 527 figures.
            this.ClientSize = new System.Drawing.Size(919, 527);
            // The top panel is docked to the top. The input panel has no dock or anchor and is
            // placed only by FormatInputPanel.
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.inputPanel);
            // The minimum form size is smaller than the panel's minimum width. At that size,
            // FormatInputPanel centres a 664-wide panel that is wider than the client area.
            this.MinimumSize = new System.Drawing.Size(312, 440);
            this.Name = "VisitorEnterNameForm";
            this.ShowInTaskbar = false;
            // With a manual start position, the form's Location decides where the dialog appears.
            // This method sets no Location for the form itself.
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "VisitorEnterNameForm";
            // Passing false resumes layout without forcing an immediate layout pass. The real
            // sizing happens later in FormatControls, once BaseFormLoaded is true.
            this.inputPanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Applies the configured button background and text colours to every key, to Cancel and to
        /// the finish button. It must run after Controls_Create, whose colours it overrides.
        /// </summary>
        private void ActivateControls()
        {
            // Only buttons are recoloured here. Labels and panels keep the colours set in
            // Controls_Create. BackColor is replaced, and the ButtonColour property set earlier is
            // not changed by this method.
            row2Key1Button.BackColor = DisplaySettings.ButtonColour;
            row3Key5Button.BackColor = DisplaySettings.ButtonColour;
            row3Key3Button.BackColor = DisplaySettings.ButtonColour;
            row2Key3Button.BackColor = DisplaySettings.ButtonColour;
            row1Key3Button.BackColor = DisplaySettings.ButtonColour;
            row2Key4Button.BackColor = DisplaySettings.ButtonColour;
            row2Key5Button.BackColor = DisplaySettings.ButtonColour;
            row2Key6Button.BackColor = DisplaySettings.ButtonColour;
            row1Key8Button.BackColor = DisplaySettings.ButtonColour;
            row2Key7Button.BackColor = DisplaySettings.ButtonColour;
            row2Key8Button.BackColor = DisplaySettings.ButtonColour;
            row2Key9Button.BackColor = DisplaySettings.ButtonColour;
            row3Key7Button.BackColor = DisplaySettings.ButtonColour;
            row3Key6Button.BackColor = DisplaySettings.ButtonColour;
            row1Key9Button.BackColor = DisplaySettings.ButtonColour;
            row1Key10Button.BackColor = DisplaySettings.ButtonColour;
            row1Key1Button.BackColor = DisplaySettings.ButtonColour;
            row1Key4Button.BackColor = DisplaySettings.ButtonColour;
            row2Key2Button.BackColor = DisplaySettings.ButtonColour;
            row1Key5Button.BackColor = DisplaySettings.ButtonColour;
            row1Key7Button.BackColor = DisplaySettings.ButtonColour;
            row3Key4Button.BackColor = DisplaySettings.ButtonColour;
            row1Key2Button.BackColor = DisplaySettings.ButtonColour;
            row3Key2Button.BackColor = DisplaySettings.ButtonColour;
            row1Key6Button.BackColor = DisplaySettings.ButtonColour;
            row3Key1Button.BackColor = DisplaySettings.ButtonColour;
            row2Key10Button.BackColor = DisplaySettings.ButtonColour;
            cancelButton.BackColor = DisplaySettings.ButtonColour;
            backspaceButton.BackColor = DisplaySettings.ButtonColour;
            finishButton.BackColor = DisplaySettings.ButtonColour;
            row3Key8Button.BackColor = DisplaySettings.ButtonColour;
            row1Key11Button.BackColor = DisplaySettings.ButtonColour;
            spaceButton.BackColor = DisplaySettings.ButtonColour;
            // Text colour is applied in a second pass over the same 33 buttons: 11, 10 and 8 keys
            // in the three rows, plus backspace, space, Cancel and finish. A new key has to be
            // added to both lists, or it keeps the design-time colours.
            row2Key1Button.ForeColor = DisplaySettings.ButtonTextColour;
            row3Key5Button.ForeColor = DisplaySettings.ButtonTextColour;
            row3Key3Button.ForeColor = DisplaySettings.ButtonTextColour;
            row2Key3Button.ForeColor = DisplaySettings.ButtonTextColour;
            row1Key3Button.ForeColor = DisplaySettings.ButtonTextColour;
            row2Key4Button.ForeColor = DisplaySettings.ButtonTextColour;
            row2Key5Button.ForeColor = DisplaySettings.ButtonTextColour;
            row2Key6Button.ForeColor = DisplaySettings.ButtonTextColour;
            row1Key8Button.ForeColor = DisplaySettings.ButtonTextColour;
            row2Key7Button.ForeColor = DisplaySettings.ButtonTextColour;
            row2Key8Button.ForeColor = DisplaySettings.ButtonTextColour;
            row2Key9Button.ForeColor = DisplaySettings.ButtonTextColour;
            row3Key7Button.ForeColor = DisplaySettings.ButtonTextColour;
            row3Key6Button.ForeColor = DisplaySettings.ButtonTextColour;
            row1Key9Button.ForeColor = DisplaySettings.ButtonTextColour;
            row1Key10Button.ForeColor = DisplaySettings.ButtonTextColour;
            row1Key1Button.ForeColor = DisplaySettings.ButtonTextColour;
            row1Key4Button.ForeColor = DisplaySettings.ButtonTextColour;
            row2Key2Button.ForeColor = DisplaySettings.ButtonTextColour;
            row1Key5Button.ForeColor = DisplaySettings.ButtonTextColour;
            row1Key7Button.ForeColor = DisplaySettings.ButtonTextColour;
            row3Key4Button.ForeColor = DisplaySettings.ButtonTextColour;
            row1Key2Button.ForeColor = DisplaySettings.ButtonTextColour;
            row3Key2Button.ForeColor = DisplaySettings.ButtonTextColour;
            row1Key6Button.ForeColor = DisplaySettings.ButtonTextColour;
            row3Key1Button.ForeColor = DisplaySettings.ButtonTextColour;
            row2Key10Button.ForeColor = DisplaySettings.ButtonTextColour;
            cancelButton.ForeColor = DisplaySettings.ButtonTextColour;
            backspaceButton.ForeColor = DisplaySettings.ButtonTextColour;
            finishButton.ForeColor = DisplaySettings.ButtonTextColour;
            row3Key8Button.ForeColor = DisplaySettings.ButtonTextColour;
            row1Key11Button.ForeColor = DisplaySettings.ButtonTextColour;
            spaceButton.ForeColor = DisplaySettings.ButtonTextColour; 
                            
        }

        // Close
        private void Cancel_Click(object sender, EventArgs e)
        {
            // Close ends the modal loop started by ShowDialog in the constructor, so the
            // constructor returns straight after. Nothing is written to the database on this path.
            Close();
        }

        // Finish
        private void Finish_Click(object sender, EventArgs e)
        {
            // An empty name ends the handler with nothing written and the dialog left open, so the
            // visitor can keep typing or press Cancel. A name of only spaces is not empty and
            // passes this check.
            if (nameLabel.Text == "")       // No name entered
            {
                return;
            }

            VelvoVex.SQL.SqlConnection connection;
            // Holds the result of whichever insert ran last. After the second insert, it decides
            // only whether the confirmation is built. The commit has already happened by then
            // either way.
            bool success = false;
            // One timestamp is taken once, in UTC, and used for both inserts below, so the visitor
            // row and its event-log row always carry the same time.
            DateTime now = DateTime.UtcNow;

            // Assigned before the try so the variable is definitely assigned when the catch block
            // reads it. C# rejects a read of a possibly unassigned local.
            connection = null;
            try
            {
                // Both inserts run on this one connection, so the commit below covers them
                // together and the rollback in the catch undoes both.
                connection = new VelvoVex.SQL.SqlConnection(linkage.SqlCon, "Transaction");

                // The column list and the concatenated values must stay in the same order:
                // company, branch, client, visitor name, time. The name is the only value that
                // comes from the visitor's typing, and it passes through SqlFunc.Escape before it
                // is joined in.
                string sql = "INSERT INTO lk_event_logs_visitors (lk_event_logs_visitors_company, lk_event_logs_visitors_branch," + 
                    " lk_event_logs_visitors_client, lk_event_logs_visitors_visitor, lk_event_logs_visitors_time) VALUES (" +
                    TM.Settings.tmCompany.CompanyCode + ", " + TM.Settings.tmCompany.CompanyLetter + ", " + clientId.ToString() + ", " +
                    VelvoVex.SQL.SqlFunc.Escape(nameLabel.Text) + ", " + VelvoVex.CommonFunctions.DateTimeToString(now) + ")";
                // When this insert reports failure, nothing more is written, the transaction is
                // rolled back and the dialog closes.
                success = connection.ExecuteNoReturn(sql);
                if (!success)
                {
                    // The return below keeps the second insert and the commit from running after
                    // this rollback. No message box is shown on this path, unlike in the catch
                    // block.
                    connection.Rollback();
                    connection.Close();
                    Close();
                    return;
                }

                // This must run after the visitor insert and on the same connection. The key it
                // returns is what ties the event-log row to the visitor row just written.
                string lastId = connection.GetLastAutoIncrement("lk_event_logs_visitors", "lk_event_logs_visitors_pk");
                // The values follow the column list in order: company, branch, client, the linked
                // key, time, then the two fixed numbers. lastId is already a string, so its
                // ToString returns the same text, which is joined in without quotes.
                sql = "INSERT INTO lk_event_logs (lk_event_logs_company, lk_event_logs_branch,lk_event_logs_client," +
                        "lk_event_logs_pk,lk_event_logs_time,lk_siteuser,lk_event_logs_code) VALUES (" + TM.Settings.tmCompany.CompanyCode + ", " +
                        TM.Settings.tmCompany.CompanyLetter + ", " + clientId.ToString() + ", " + lastId.ToString() + ", " +
                        VelvoVex.CommonFunctions.DateTimeToString(now) + ", -1, 40)";

                // The event-log row reuses the company code, branch letter, client id and
                // timestamp of the visitor row. It differs only in the linked key and the fixed
                // values at the end of the statement.
                success = connection.ExecuteNoReturn(sql);

                // The commit comes before the confirmation, so the visitor only sees "signed in"
                // once both rows are committed.
                connection.Commit();
                // The connection is closed before frmChangedInfo is constructed, so no database
                // work runs while the confirmation is being built.
                connection.Close();

                // When the insert reports failure but throws nothing, no confirmation and no error
                // message are shown. The dialog simply closes.
                if (success)
                {
                    // Inform user
                    new frmChangedInfo(GetFormInfo, VelvoVex.Language.GetText("VisitorSignedIn", "Visitor signed in"), now);
                }
                // The dialog closes after a completed transaction whether or not the confirmation
                // was shown.
                Close();
            }
            catch (Exception ex)
            {
                // The connection is still null when its constructor threw. In that case there is
                // nothing to roll back or close.
                if (connection != null)
                {
                    // If Rollback or Close throws here, the exception leaves the catch block. The
                    // log entry, the message box and the server log below then do not run, and the
                    // dialog stays open.
                    connection.Rollback();
                    connection.Close();
                }

                // The failure is reported in three places: the local event log, a message box for
                // the visitor, and the server error log under the "VisitorsEnterName_Finish" tag.
                VelvoVex.ClientSettings.Log.LogEvent(VelvoVex.CommonFunctions.ExceptionToString(ex));
                // The message text comes from a language lookup, with the English wording as the
                // fallback.
                VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("UnableToCompleteTransaction", "Unable to complete transaction"));
                TM.Server.tmMessage.LogError(ex, "VisitorsEnterName_Finish");

                // The dialog also closes on failure, so the visitor has to start again from the
                // calling screen rather than retry here.
                Close();
            }

        }

        /// <summary>
        /// Appends one typed character to the name and applies the capitalisation rules. When
        /// capitalsOn is set, the character is always upper-cased. Otherwise, with autoCapitals on,
        /// it is upper-cased at the start of the name and straight after a space. Punctuation keys
        /// append directly without coming here. So after "-", "." or "'" only the space rule can
        /// capitalise: typing "o" then "'" then "b" gives "O'" followed by "b" as passed in.
        /// </summary>
        private void AddCharacter(string character)
        {
            // Every letter handler in this class passes an upper-case letter, so each ToUpper call
            // in this method leaves the character unchanged. With those callers, the appended
            // letter is upper case on every branch.
            if( capitalsOn )
            {
                // ToUpper with no arguments uses the current culture's casing rules.
                character = character.ToUpper();
            }
            else if( autoCapitals )
            {
                // An empty name means this is the first character, so it starts a word.
                int length = nameLabel.Text.Length;
                // The length test comes first, so the Substring on the next branch only runs when
                // length is at least 1. On an empty Text, length - 1 would be -1 and Substring
                // would throw. Example: with "Ann " the last character is a space, so the next
                // letter is upper-cased.
                if (length == 0)
                {
                    character = character.ToUpper();
                }
                else if (nameLabel.Text.Substring(length - 1, 1) == " ")
                {
                    character = character.ToUpper();
                }
            }

            // Appending to Text both redraws the name and builds the value that Finish_Click later
            // stores. There is no other copy of the name.
            nameLabel.Text += character;
        }

        // A
        private void KeyA_Click(object sender, EventArgs e)
        {
            // Each letter handler below has this shape: one fixed letter passed to AddCharacter,
            // so all the capitalisation logic lives in one place.
            AddCharacter("A");
        }

        // B
        private void KeyB_Click(object sender, EventArgs e)
        {
            AddCharacter("B");
        }

        // C
        private void KeyC_Click(object sender, EventArgs e)
        {
            AddCharacter("C");
        }

        // D
        private void KeyD_Click(object sender, EventArgs e)
        {
            AddCharacter("D");
        }

        // E
        private void KeyE_Click(object sender, EventArgs e)
        {
            AddCharacter("E");
        }

        // F
        private void KeyF_Click(object sender, EventArgs e)
        {
            AddCharacter("F");
        }

        // G
        private void KeyG_Click(object sender, EventArgs e)
        {
            AddCharacter("G");
        }

        // H
        private void KeyH_Click(object sender, EventArgs e)
        {
            AddCharacter("H");
        }

        // I
        private void KeyI_Click(object sender, EventArgs e)
        {
            AddCharacter("I");
        }

        // J
        private void KeyJ_Click(object sender, EventArgs e)
        {
            AddCharacter("J");
        }

        // K
        private void KeyK_Click(object sender, EventArgs e)
        {
            AddCharacter("K");
        }

        // L
        private void KeyL_Click(object sender, EventArgs e)
        {
            AddCharacter("L");
        }

        // M
        private void KeyM_Click(object sender, EventArgs e)
        {
            AddCharacter("M");
        }

        // N
        private void KeyN_Click(object sender, EventArgs e)
        {
            AddCharacter("N");
        }

        // O
        private void KeyO_Click(object sender, EventArgs e)
        {
            AddCharacter("O");
        }

        // P
        private void KeyP_Click(object sender, EventArgs e)
        {
            AddCharacter("P");
        }

        // Q
        private void KeyQ_Click(object sender, EventArgs e)
        {
            AddCharacter("Q");
        }

        // R
        private void KeyR_Click(object sender, EventArgs e)
        {
            AddCharacter("R");
        }

        // S
        private void KeyS_Click(object sender, EventArgs e)
        {
            AddCharacter("S");
        }

        // T
        private void KeyT_Click(object sender, EventArgs e)
        {
            AddCharacter("T");
        }

        // U
        private void KeyU_Click(object sender, EventArgs e)
        {
            AddCharacter("U");
        }

        // V
        private void KeyV_Click(object sender, EventArgs e)
        {
            AddCharacter("V");
        }

        // W
        private void KeyW_Click(object sender, EventArgs e)
        {
            AddCharacter("W");
        }

         // X
        private void KeyX_Click(object sender, EventArgs e)
        {
            AddCharacter("X");
        }

        // Y
        private void KeyY_Click(object sender, EventArgs e)
        {
            AddCharacter("Y");
        }

        // Z
        private void KeyZ_Click(object sender, EventArgs e)
        {
            AddCharacter("Z");
        }

        // Space
        private void Space_Click(object sender, EventArgs e)
        {
            // The space bypasses AddCharacter. A trailing space is what makes the next letter
            // count as the start of a word under autoCapitals. Repeated presses add repeated
            // spaces, and nothing here collapses them.
            nameLabel.Text += " ";
        }

        // .
        private void FullStop_Click(object sender, EventArgs e)
        {
            // Appended without any case check. The next letter looks only for a preceding space,
            // so a full stop does not make the following letter start a capitalised word.
            nameLabel.Text += ".";
        }

        // -
        private void Hyphen_Click(object sender, EventArgs e)
        {
            // As with the full stop, a hyphen is not a space, so a letter typed straight after it
            // does not count as a word start.
            nameLabel.Text += "-";
        }

        // '
        private void Apostrophe_Click(object sender, EventArgs e)
        {
            // Appended directly. Under autoCapitals, a letter after the apostrophe is treated as
            // the middle of a word.
            nameLabel.Text += "'";
        }

        // Backspace
        private void Backspace_Click(object sender, EventArgs e)
        {
            // The guard keeps Remove from being called on an empty string, where an index of -1
            // would throw.
            if( nameLabel.Text.Length > 0)
            {
                // Only the last character is removed. With "Ann " this leaves "Ann".
                int lastIndex = nameLabel.Text.Length - 1;
                // Removing a trailing space also changes how the next letter is treated. After
                // "Ann " becomes "Ann", a following letter no longer counts as the start of a
                // word.
                nameLabel.Text = nameLabel.Text.Remove(lastIndex, 1);
            }
        }

        /// <summary>
        /// Every resize re-runs the layout so the keyboard scales with the window.
        /// </summary>
        protected override void OnSizeChanged(System.EventArgs e)
        {
            // The base call raises SizeChanged for any subscribers before the controls are moved.
            // FormatControls then returns early until BaseFormLoaded is true.
            base.OnSizeChanged(e);        
            FormatControls();
        }

        /// <summary>
        /// A full-screen change alters the client area without always going through a normal
        /// resize, so the layout is recalculated here too.
        /// </summary>
        protected override void OnFullScreenModeChanged()
        {
            // The base handling runs first, so the layout below reads the client area after the
            // full-screen change has been applied.
            base.OnFullScreenModeChanged();
            FormatControls();
        }

        /// <summary>
        /// The panel must be sized before the buttons, because the button layout reads the panel's
        /// new size.
        /// </summary>
        private void FormatControls()
        {
            FormatInputPanel();
            FormatAllInputButtons();
        }

        /// <summary>
        /// Sizes the keyboard panel from the client width alone and centres it in the client area.
        /// The height is derived from the width, not from the client height, so the panel keeps its
        /// shape. Example with a 919 x 527 client: width 919 / 100 * 85 = 781, height 781 / 100 *
        /// 59 = 460, left (919 - 781) / 2 = 69, top (527 - 460) / 2 = 33.
        /// </summary>
        private void FormatInputPanel()
        {
            // Size events arrive while the form is still being built, for example when ClientSize
            // is set in Controls_Create. Layout is skipped until the base form reports itself
            // loaded.
            if (!BaseFormLoaded)
            {
                return;
            }

            int width, height;
            Rectangle client = this.ClientRectangle;
            // The float arithmetic is cast to int, so sizes are truncated, not rounded. For
            // example, 781.15 becomes 781.
            width = (int)(client.Width / 100.0f * inputPanelWidthPercent);
            height = (int)(width / 100.0f * inputPanelHeightPercent);

            // Below the minimum width, both dimensions snap to the fixed 664 x 392 size together,
            // so the ratio stays close to the same shape. Because only the width is tested, a very
            // short but wide window still gets the full proportional height.
            if (width < inputPanelMinWidth)
            {
                width = inputPanelMinWidth;
                height = inputPanelMinHeight;
            }

            // Setting Size does not move the panel. Its location is computed just below from this
            // new width and height.
            inputPanel.Size = new Size(width, height);
            client = this.ClientRectangle;
            // With a minimum-size panel in a narrow window, this difference can go negative and
            // push the panel's left edge off-screen. The same applies to top in a short window.
            Int32 left = (client.Width - width) / 2;
            client = this.ClientRectangle;
            Int32 top = (client.Height - height) / 2;
            inputPanel.Location = new Point(left, top);
        }

        /// <summary>
        /// Lays out every control from the current panel and client sizes. It must run after
        /// FormatInputPanel, because it reads inputPanel.Width and Height, which that method has
        /// just set.
        /// </summary>
        private void FormatAllInputButtons()
        {
            // This is the same guard as in FormatInputPanel. Both have to pass together, or the
            // buttons would be laid out against the panel's design-time size.
            if (!BaseFormLoaded)
            {
                return;
            }

            // The panel dimensions are read as floats, so each percentage is worked out in
            // floating point before it is truncated to int.
            float panelWidth = (float)inputPanel.Width;
            int keySize, spaceWidth, nameWidth, keyGap;
            float panelHeight = (float)inputPanel.Height;

            // The top bar and its Cancel button are sized from the whole client area, unlike
            // everything else here, which is sized from the input panel.
            float clientWidth = (float)this.ClientRectangle.Width;
            Rectangle client = this.ClientRectangle;
            // Example with a 527-high client: top bar 527 / 100 * 9.836 = 51, Cancel height 51 /
            // 100 * 55.556 = 28, inset (51 - 28) / 2 = 11, Cancel width 919 / 100 * 16.667 = 153.
            int topHeight = (int)(client.Height / 100.0f * topPanelHeightPercent);
            // Setting Height on a top-docked panel changes how much of the top strip it takes. The
            // dock keeps its width equal to the client width.
            topPanel.Height = topHeight;
            int cancelHeight = (int)(topHeight / 100.0f * cancelButtonHeightPercent);
            int x, y;

            int cancelWidth = (int)(clientWidth / 100.0f * cancelButtonWidthPercent);
            // The same inset is used for x and y, so the Cancel button sits as far from the left
            // edge as from the top.
            x = (topHeight - cancelHeight) / 2;
            cancelButton.Size = new Size(cancelWidth, cancelHeight);
            cancelButton.Location = new Point(x, x);

            // Only the notice's height and top are changed. Its left and width come from its
            // anchor to the panel's left and right edges.
            int noticeHeight = (int)(panelHeight / 100.0f * noticeHeightPercent);
            int noticeTop = (int)(panelHeight / 100.0f * noticeTopPercent);
            noticeLabel.Height = noticeHeight;
            noticeLabel.Location = new Point(noticeLabel.Location.X, noticeTop);

            // Example with a 781 x 460 panel: name box 781 / 100 * 63.554 = 496 wide, 460 / 100 *
            // 6.122 = 28 high, top 75, left (781 - 496) / 2 = 142.
            nameWidth = (int)(panelWidth / 100.0f * nameWidthPercent);
            int nameHeight = (int)(panelHeight / 100.0f * nameHeightPercent);
            int nameTop = (int)(panelHeight / 100.0f * nameTopPercent);
            int nameLeft = ((int)panelWidth - nameWidth) / 2;
            nameLabel.Size = new Size(nameWidth, nameHeight);
            nameLabel.Location = new Point(nameLeft, nameTop);

            // Example with a 781 x 460 panel: finish button 207 x 46 at top 122, left (781 - 207)
            // / 2 = 287.
            int finishWidth = (int)(panelWidth / 100.0f * finishButtonWidthPercent);
            int finishHeight = (int)(panelHeight / 100.0f * finishButtonHeightPercent);
            int finishTop = (int)(panelHeight / 100.0f * finishButtonTopPercent);
            int finishLeft = ((int)panelWidth - finishWidth) / 2;
            finishButton.Size = new Size(finishWidth, finishHeight);
            finishButton.Location = new Point(finishLeft, finishTop);

            // Every key is square. Its side is taken from the panel width, and the same value is
            // used for the key height and the row step. Example with a 781 x 460 panel: keyboard
            // top 460 / 100 * 40.816 = 187, key 781 / 100 * 7.229 = 56, gap 781 / 100 * 1.205 = 9,
            // space bar 781 / 100 * 53.012 = 414.
            int keyboardTop = (int)(panelHeight / 100.0f * keyboardTopPercent);
            keySize = (int)(panelWidth / 100.0f * keyWidthPercent);
            keyGap = (int)(panelWidth / 100.0f * keyGapPercent);
            spaceWidth = (int)(panelWidth / 100.0f * spaceButtonWidthPercent);

            y = keyboardTop;
            // Each row is centred using its own key count: 11 keys and 10 gaps here. With a
            // 56-pixel key and a 9-pixel gap, the row is 706 wide, so it starts at (781 - 706) / 2
            // = 37.
            x = (inputPanel.Width - (keySize * 11 + keyGap * 10)) / 2;
            row1Key1Button.Size = new Size(keySize, keySize);
            row1Key1Button.Location = new Point(x, y);

            // Each following key is placed one key plus one gap to the right, so the keys in a row
            // are evenly spaced.
            x = x + keySize + keyGap;
            row1Key2Button.Size = new Size(keySize, keySize);
            row1Key2Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row1Key3Button.Size = new Size(keySize, keySize);
            row1Key3Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row1Key4Button.Size = new Size(keySize, keySize);
            row1Key4Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row1Key5Button.Size = new Size(keySize, keySize);
            row1Key5Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row1Key6Button.Size = new Size(keySize, keySize);
            row1Key6Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row1Key7Button.Size = new Size(keySize, keySize);
            row1Key7Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row1Key8Button.Size = new Size(keySize, keySize);
            row1Key8Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row1Key9Button.Size = new Size(keySize, keySize);
            row1Key9Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row1Key10Button.Size = new Size(keySize, keySize);
            row1Key10Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            // With the sample sizes, the eleventh key starts at 37 + 10 * 65 = 687 and ends at
            // 743, which leaves 38 pixels to the edge of the 781-wide panel. That roughly matches
            // the 37 on the left.
            row1Key11Button.Size = new Size(keySize, keySize);
            row1Key11Button.Location = new Point(x, y);

            // Each new row starts one key plus one gap lower, for example 187, 252, 317 and then
            // 382 for the space bar.
            y = y + keySize + keyGap;
            // The second row has 10 keys and 9 gaps. That is 641 wide with the sample sizes, so it
            // starts at x = 70.
            x = (inputPanel.Width - (keySize * 10 + keyGap * 9)) / 2;
            row2Key1Button.Size = new Size(keySize, keySize);
            row2Key1Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row2Key2Button.Size = new Size(keySize, keySize);
            row2Key2Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row2Key3Button.Size = new Size(keySize, keySize);
            row2Key3Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row2Key4Button.Size = new Size(keySize, keySize);
            row2Key4Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row2Key5Button.Size = new Size(keySize, keySize);
            row2Key5Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row2Key6Button.Size = new Size(keySize, keySize);
            row2Key6Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row2Key7Button.Size = new Size(keySize, keySize);
            row2Key7Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row2Key8Button.Size = new Size(keySize, keySize);
            row2Key8Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row2Key9Button.Size = new Size(keySize, keySize);
            row2Key9Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            // With the sample sizes, the hyphen key at the end of row 2 starts at 70 + 9 * 65 =
            // 655 and ends at 711.
            row2Key10Button.Size = new Size(keySize, keySize);
            row2Key10Button.Location = new Point(x, y);

            y = y + keySize + keyGap;
            // The third row has 9 keys and 8 gaps, counting the backspace key at its end. That is
            // 576 wide, so it starts at x = 102.
            x = (inputPanel.Width - (keySize * 9 + keyGap * 8)) / 2;
            row3Key1Button.Size = new Size(keySize, keySize);
            row3Key1Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row3Key2Button.Size = new Size(keySize, keySize);
            row3Key2Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row3Key3Button.Size = new Size(keySize, keySize);
            row3Key3Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row3Key4Button.Size = new Size(keySize, keySize);
            row3Key4Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row3Key5Button.Size = new Size(keySize, keySize);
            row3Key5Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row3Key6Button.Size = new Size(keySize, keySize);
            row3Key6Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row3Key7Button.Size = new Size(keySize, keySize);
            row3Key7Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            row3Key8Button.Size = new Size(keySize, keySize);
            row3Key8Button.Location = new Point(x, y);

            x = x + keySize + keyGap;
            backspaceButton.Size = new Size(keySize, keySize);
            // The backspace key uses the same step as the letters, so it is the same square size.
            // With the sample sizes it starts at 102 + 8 * 65 = 622.
            backspaceButton.Location = new Point(x, y);

            y = y + keySize + keyGap;
            // The space bar is centred on its own and is one key high. With the sample sizes it
            // runs from x = 183, 414 wide, ending at y = 438 inside the 460-high panel.
            x = (inputPanel.Width - spaceWidth) / 2;
            spaceButton.Size = new Size(spaceWidth, keySize);
            spaceButton.Location = new Point(x, y);
        }

        /// <summary>
        /// Replaces the design-time texts with language lookups. The second argument is the
        /// fallback text when no translation is found.
        /// </summary>
        private void FormatControls2()
        {
            cancelButton.Text = VelvoVex.Language.GetText("zy.Text", "Cancel");
            promptLabel.Text = VelvoVex.Language.GetText("aab.Text", "Please enter name");
            // The backspace key's caption is set only here. This replaces the letter it was given
            // in Controls_Create.
            backspaceButton.Text = VelvoVex.Language.GetText("zg.Text", "Back");
            finishButton.Text = VelvoVex.Language.GetText("yr.Text", "Finish");
        }

        private void InputPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }


    }
}
