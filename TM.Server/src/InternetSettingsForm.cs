/*
 * A Windows Forms dialog that edits the proxy and web-service connection settings held in static
 * TMProxy members. On Load the stored values are copied into the controls, control enablement is
 * derived from the radio buttons and the authentication check box, and the change flag is reset.
 * After that, edits set m_Changed. Save validates with Check, pushes control values into TMProxy,
 * persists them through m_Link.SqlCon and closes. Cancel reloads TMProxy from the database, which
 * discards values that Test or Save already pushed. Test pushes and persists the values, calls a
 * SOAP test and, on an HTTP 407, retries other authentication variants.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Net;
using VelvoVex;
using VelvoVex.Controls.MessageBox;
using TM.Settings;

namespace TM.Server
{
  /// <summary>
  /// Klasse: InternetSettingsForm
  /// Dialog zum Anpassen der Internet Einstellungen
  /// </summary>
  public class InternetSettingsForm : Form
  {
    #region Private Felder
    /// <summary>
    /// m_Changed is set by every edit handler and cleared at the end of Load and after a successful
    /// persist. m_Dialog stays false during construction and LoadParameters, so radio-button events
    /// raised while filling the controls do not overwrite the text fields; Load sets it true as its
    /// last step.
    /// </summary>
    private bool                  m_Changed, m_Dialog;
    /// <summary>Klasse Linkage</summary>
    private Linkage               m_Link;
    #endregion

    /// <summary>
    /// Creates the controls, nests them in three group boxes, wires their events and sets the
    /// timeout range to 10..1000 with 30 as the start value; the rest of the form treats that
    /// number as seconds. Layout is suspended around all of this so positioning runs once.
    /// SetParameters later replaces most of the visible texts.
    /// </summary>
    private void InitializeComponent()
    {
      ButtonSave = new Button();
      TextBoxLpExceptions = new TextBox();
      LabelLpExceptions = new Label();
      LabelCaption = new Label();
      TextBoxServer = new TextBox();
      LabelServer = new Label();
      CheckLocal = new CheckBox();
      CheckAuthentication = new CheckBox();
      TextBoxAuthenticationUser = new TextBox();
      LabelAuthenticationUser = new Label();
      TextBoxAuthenticationPassword = new TextBox();
      LabelAuthenticationPassword = new Label();
      GroupBoxProxyServer = new GroupBox();
      RadioButtonIctProxy = new RadioButton();
      RadioButtonNoProxy = new RadioButton();
      TextBoxServerPort = new TextBox();
      LabelPort = new Label();
      RadioButtonSystemProxy = new RadioButton();
      GroupBoxIctProxyAuthentication = new GroupBox();
      CheckBoxProxyNtlm = new CheckBox();
      TextBoxIctProxyDomain = new TextBox();
      LabelProxyDomain = new Label();
      ButtonCancel = new Button();
      GroupBoxIctProxy = new GroupBox();
      CheckBoxExpect100Continue = new CheckBox();
      CheckBoxIctCompression = new CheckBox();
      LabelWebServiceTimeOut = new Label();
      NumericWebServiceTimeOut = new NumericUpDown();
      CheckBoxKeepAlive10 = new CheckBox();
      ButtonTest = new Button();
      GroupBoxProxyServer.SuspendLayout();
      GroupBoxIctProxyAuthentication.SuspendLayout();
      GroupBoxIctProxy.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)NumericWebServiceTimeOut).BeginInit();

      SuspendLayout();
      // 
      // ButtonSave 
      // 
      ButtonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      ButtonSave.Cursor = Cursors.Hand;
      ButtonSave.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      ButtonSave.ForeColor = SystemColors.WindowText;
      // ButtonSave Location
      ButtonSave.Location = new Point(191, 555);
      // ButtonSave Name
      ButtonSave.Name = q.bj(-1773450560);
      // ButtonSave Size
      ButtonSave.Size = new Size(80, 23);
      // ButtonSave TabIndex
      ButtonSave.TabIndex = 21;
      // ButtonSave Text
      ButtonSave.Text = q.bj(-1773450509);
      ButtonSave.Click += new EventHandler(ButtonSave_Click);
      // 
      // TextBoxLpExceptions 
      // 
      // TextBoxLpExceptions Anchor
      TextBoxLpExceptions.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
      TextBoxLpExceptions.Enabled = true;
      TextBoxLpExceptions.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // TextBoxLpExceptions Location
      TextBoxLpExceptions.Location = new Point(6, 174);
      TextBoxLpExceptions.Multiline = true;
      // TextBoxLpExceptions Name
      TextBoxLpExceptions.Name = q.bj(-1773450521);
      // TextBoxLpExceptions Size
      TextBoxLpExceptions.Size = new Size(333, 48);
      // TextBoxLpExceptions TabIndex
      TextBoxLpExceptions.TabIndex = 9;
      TextBoxLpExceptions.TextChanged += new EventHandler(TextBoxLpExceptions_TextChanged);
      // 
      // LabelLpExceptions 
      // 
      // LabelLpExceptions Font
      LabelLpExceptions.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // LabelLpExceptions Location
      LabelLpExceptions.Location = new Point(6, 151);
      // LabelLpExceptions Name
      LabelLpExceptions.Name = q.bj(-1773450733);
      // LabelLpExceptions Size
      LabelLpExceptions.Size = new Size(112, 20);
      // LabelLpExceptions TabIndex
      LabelLpExceptions.TabIndex = 8;
      // LabelLpExceptions Text
      LabelLpExceptions.Text = q.bj(-1773450737);
      // LabelLpExceptions TextAlign
      LabelLpExceptions.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // LabelCaption 
      // 
      // LabelCaption BackColor
      LabelCaption.BackColor = Color.White;
      // LabelCaption Dock
      LabelCaption.Dock = DockStyle.Top;
      // LabelCaption Font
      LabelCaption.Font = new Font(q.bj(-1773449326), 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      // LabelCaption ForeColor
      LabelCaption.ForeColor = Color.Navy;
      // LabelCaption Location
      LabelCaption.Location = new Point(0, 0);
      // LabelCaption Name
      LabelCaption.Name = q.bj(-1773450694);
      // LabelCaption Size
      LabelCaption.Size = new Size(369, 32);
      // LabelCaption TabIndex
      LabelCaption.TabIndex = 0;
      // LabelCaption Text
      LabelCaption.Text = q.bj(-1773450707);
      // LabelCaption TextAlign
      LabelCaption.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // TextBoxServer 
      // 
      // TextBoxServer Anchor
      TextBoxServer.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
      // TextBoxServer Font
      TextBoxServer.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // TextBoxServer Location
      TextBoxServer.Location = new Point(68, 102);
      // TextBoxServer Name
      TextBoxServer.Name = q.bj(-1773450680);
      // TextBoxServer Size
      TextBoxServer.Size = new Size(169, 21);
      // TextBoxServer TabIndex
      TextBoxServer.TabIndex = 4;
      TextBoxServer.TextChanged += new EventHandler(TextBoxServer_TextChanged);
      // 
      // LabelServer 
      // 
      // LabelServer Font
      LabelServer.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // LabelServer Location
      LabelServer.Location = new Point(6, 101);
      // LabelServer Name
      LabelServer.Name = q.bj(-1773450631);
      // LabelServer Size
      LabelServer.Size = new Size(56, 20);
      // LabelServer TabIndex
      LabelServer.TabIndex = 3;
      // LabelServer Text
      LabelServer.Text = q.bj(-1773450858);
      // LabelServer TextAlign
      LabelServer.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // CheckLocal 
      // 
      // CheckLocal Font
      CheckLocal.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // CheckLocal Location
      CheckLocal.Location = new Point(9, 129);
      // CheckLocal Name
      CheckLocal.Name = q.bj(-1773450856);
      // CheckLocal Size
      CheckLocal.Size = new Size(280, 20);
      // CheckLocal TabIndex
      CheckLocal.TabIndex = 7;
      // CheckLocal Text
      CheckLocal.Text = q.bj(-1773450872);
      // CheckLocal UseVisualStyleBackColor
      CheckLocal.UseVisualStyleBackColor = false;
      CheckLocal.CheckStateChanged += new EventHandler(CheckLocal_CheckStateChanged);
      // 
      // CheckAuthentication 
      // 
      // CheckAuthentication Font
      CheckAuthentication.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // CheckAuthentication Location
      CheckAuthentication.Location = new Point(9, 20);
      CheckAuthentication.Name = q.bj(-1773450790); 
      // CheckAuthentication Size
      CheckAuthentication.Size = new Size(224, 20);
      // CheckAuthentication TabIndex
      CheckAuthentication.TabIndex = 11;
      // CheckAuthentication Text
      CheckAuthentication.Text = q.bj(-1773450758); 
      // CheckAuthentication UseVisualStyleBackColor
      CheckAuthentication.UseVisualStyleBackColor = false;
      CheckAuthentication.CheckStateChanged += new EventHandler(CheckAuthentication_CheckStateChanged); 
      // 
      // TextBoxAuthenticationUser 
      // 
      // TextBoxAuthenticationUser Font
      TextBoxAuthenticationUser.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // TextBoxAuthenticationUser Location
      TextBoxAuthenticationUser.Location = new Point(84, 46);
      // TextBoxAuthenticationUser Name
      TextBoxAuthenticationUser.Name = q.bj(-1773450979);
      // TextBoxAuthenticationUser Size
      TextBoxAuthenticationUser.Size = new Size(168, 21);
      // TextBoxAuthenticationUser TabIndex
      TextBoxAuthenticationUser.TabIndex = 13;
      TextBoxAuthenticationUser.TextChanged += new EventHandler(TextBoxAuthenticationUser_TextChanged);
      // 
      // LabelAuthenticationUser 
      // 
      // LabelAuthenticationUser Font
      LabelAuthenticationUser.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // LabelAuthenticationUser Location
      LabelAuthenticationUser.Location = new Point(6, 45);
      // LabelAuthenticationUser Name
      LabelAuthenticationUser.Name = q.bj(-1773450993);
      // LabelAuthenticationUser Size
      LabelAuthenticationUser.Size = new Size(72, 20);
      // LabelAuthenticationUser TabIndex
      LabelAuthenticationUser.TabIndex = 12;
      // LabelAuthenticationUser Text
      LabelAuthenticationUser.Text = q.bj(-1773450947);
      // LabelAuthenticationUser TextAlign
      LabelAuthenticationUser.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // TextBoxAuthenticationPassword 
      // 
      // TextBoxAuthenticationPassword Font
      TextBoxAuthenticationPassword.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // TextBoxAuthenticationPassword Location
      TextBoxAuthenticationPassword.Location = new Point(84, 73);
      // TextBoxAuthenticationPassword Name
      TextBoxAuthenticationPassword.Name = q.bj(-1773450963);
      // TextBoxAuthenticationPassword PasswordChar
      TextBoxAuthenticationPassword.PasswordChar = '*';
      // TextBoxAuthenticationPassword Size
      TextBoxAuthenticationPassword.Size = new Size(168, 21);
      // TextBoxAuthenticationPassword TabIndex
      TextBoxAuthenticationPassword.TabIndex = 15;
      TextBoxAuthenticationPassword.TextChanged += new EventHandler(TextBoxAuthenticationPassword_TextChanged);
      // 
      // LabelAuthenticationPassword 
      // 
      // LabelAuthenticationPassword Font
      LabelAuthenticationPassword.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // LabelAuthenticationPassword Location
      LabelAuthenticationPassword.Location = new Point(6, 73);
      // LabelAuthenticationPassword Name
      LabelAuthenticationPassword.Name = q.bj(-1773450917);
      // LabelAuthenticationPassword Size
      LabelAuthenticationPassword.Size = new Size(64, 20);
      // LabelAuthenticationPassword TabIndex
      LabelAuthenticationPassword.TabIndex = 14;

      LabelAuthenticationPassword.Text = q.bj(-1773450935);
      // LabelAuthenticationPassword TextAlign
      LabelAuthenticationPassword.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // GroupBoxProxyServer 
      // 
      // GroupBoxProxyServer Anchor
      GroupBoxProxyServer.Anchor = (AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
      // GroupBoxProxyServer Controls
      GroupBoxProxyServer.Controls.Add(RadioButtonIctProxy);
      GroupBoxProxyServer.Controls.Add(RadioButtonNoProxy);
      GroupBoxProxyServer.Controls.Add(TextBoxServerPort);
      GroupBoxProxyServer.Controls.Add(LabelPort);
      GroupBoxProxyServer.Controls.Add(RadioButtonSystemProxy);
      GroupBoxProxyServer.Controls.Add(TextBoxLpExceptions);
      GroupBoxProxyServer.Controls.Add(LabelLpExceptions);
      GroupBoxProxyServer.Controls.Add(LabelServer);
      GroupBoxProxyServer.Controls.Add(TextBoxServer);
      GroupBoxProxyServer.Controls.Add(CheckLocal);
      // GroupBoxProxyServer Font
      GroupBoxProxyServer.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // GroupBoxProxyServer Location
      GroupBoxProxyServer.Location = new Point(12, 35);
      // GroupBoxProxyServer Name
      GroupBoxProxyServer.Name = q.bj(-1773450888);
      // GroupBoxProxyServer Size
      GroupBoxProxyServer.Size = new Size(345, 229);
      // GroupBoxProxyServer TabIndex
      GroupBoxProxyServer.TabIndex = 2;
      // GroupBoxProxyServer TabStop
      GroupBoxProxyServer.TabStop = false;
      // GroupBoxProxyServer Text
      GroupBoxProxyServer.Text = q.bj(-1773451117);
      // 
      // RadioButtonIctProxy 
      // 
      // RadioButtonIctProxy Location
      RadioButtonIctProxy.Location = new Point(9, 74);
      // RadioButtonIctProxy Name
      RadioButtonIctProxy.Name = q.bj(-1773451124);
      // RadioButtonIctProxy Size
      RadioButtonIctProxy.Size = new Size(296, 24);
      // RadioButtonIctProxy TabIndex
      RadioButtonIctProxy.TabIndex = 29;
      // RadioButtonIctProxy Text
      RadioButtonIctProxy.Text = q.bj(-1773451079);
      RadioButtonIctProxy.CheckedChanged += new EventHandler(RadioButtonIctProxy_CheckedChanged);
      // 
      // RadioButtonNoProxy 
      // 
      // RadioButtonNoProxy Location
      RadioButtonNoProxy.Location = new Point(9, 20);
      // RadioButtonNoProxy Name
      RadioButtonNoProxy.Name = q.bj(-1773451066);
      // RadioButtonNoProxy Size
      RadioButtonNoProxy.Size = new Size(296, 24);
      // RadioButtonNoProxy TabIndex
      RadioButtonNoProxy.TabIndex = 27;
      // RadioButtonNoProxy Text
      RadioButtonNoProxy.Text = q.bj(-1773451017);
      RadioButtonNoProxy.CheckedChanged += new EventHandler(RadioButtonNoProxy_CheckedChanged);
      // 
      // TextBoxServerPort 
      // 
      // TextBoxServerPort Anchor
      TextBoxServerPort.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
      // TextBoxServerPort Font
      TextBoxServerPort.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // TextBoxServerPort Location
      TextBoxServerPort.Location = new Point(275, 102);
      // TextBoxServerPort Name
      TextBoxServerPort.Name = q.bj(-1773451034);
      // TextBoxServerPort Size
      TextBoxServerPort.Size = new Size(64, 21);
      // TextBoxServerPort TabIndex
      TextBoxServerPort.TabIndex = 6;
      // 
      // LabelPort 
      // 
      // LabelPort Anchor
      LabelPort.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
      // LabelPort Font
      LabelPort.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // LabelPort Location
      LabelPort.Location = new Point(243, 102);
      // LabelPort Name
      LabelPort.Name = q.bj(-1773451032);
      // LabelPort Size
      LabelPort.Size = new Size(32, 20);
      // LabelPort TabIndex
      LabelPort.TabIndex = 5;
      // LabelPort Text
      LabelPort.Text = q.bj(-1773451238);
      // LabelPort TextAlign
      LabelPort.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // RadioButtonSystemProxy 
      //
      // RadioButtonSystemProxy Location
      RadioButtonSystemProxy.Location = new Point(9, 47);
      // RadioButtonSystemProxy Name
      RadioButtonSystemProxy.Name = q.bj(-1773451263);
      // RadioButtonSystemProxy Size
      RadioButtonSystemProxy.Size = new Size(296, 24);
      // RadioButtonSystemProxy TabIndex
      RadioButtonSystemProxy.TabIndex = 28;
      // RadioButtonSystemProxy Text
      RadioButtonSystemProxy.Text = q.bj(-1773451216);
      RadioButtonSystemProxy.CheckedChanged += new EventHandler(RadioButtonSystemProxy_CheckedChanged);
      // 
      // GroupBoxIctProxyAuthentication 
      // 
      // GroupBoxIctProxyAuthentication Anchor
      GroupBoxIctProxyAuthentication.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
      // GroupBoxIctProxyAuthentication Controls
      GroupBoxIctProxyAuthentication.Controls.Add(CheckAuthentication);
      GroupBoxIctProxyAuthentication.Controls.Add(LabelAuthenticationUser);
      GroupBoxIctProxyAuthentication.Controls.Add(TextBoxAuthenticationUser);
      GroupBoxIctProxyAuthentication.Controls.Add(LabelAuthenticationPassword);
      GroupBoxIctProxyAuthentication.Controls.Add(TextBoxAuthenticationPassword);
      GroupBoxIctProxyAuthentication.Controls.Add(CheckBoxProxyNtlm);
      GroupBoxIctProxyAuthentication.Controls.Add(TextBoxIctProxyDomain);
      GroupBoxIctProxyAuthentication.Controls.Add(LabelProxyDomain);
      // GroupBoxIctProxyAuthentication Font
      GroupBoxIctProxyAuthentication.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // GroupBoxIctProxyAuthentication Location
      GroupBoxIctProxyAuthentication.Location = new Point(12, 270);
      // GroupBoxIctProxyAuthentication Name
      GroupBoxIctProxyAuthentication.Name = q.bj(-1773451171);
      // GroupBoxIctProxyAuthentication Size
      GroupBoxIctProxyAuthentication.Size = new Size(345, 156);
      // GroupBoxIctProxyAuthentication TabIndex
      GroupBoxIctProxyAuthentication.TabIndex = 10;
      // GroupBoxIctProxyAuthentication TabStop
      GroupBoxIctProxyAuthentication.TabStop = false;
      // GroupBoxIctProxyAuthentication Text
      GroupBoxIctProxyAuthentication.Text = q.bj(-1773451192);
      // 
      // CheckBoxProxyNtlm 
      // 
      // CheckBoxProxyNtlm Font
      CheckBoxProxyNtlm.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // CheckBoxProxyNtlm Location
      CheckBoxProxyNtlm.Location = new Point(9, 127);

      CheckBoxProxyNtlm.Name = q.bj(-1773451153);
      // CheckBoxProxyNtlm Size
      CheckBoxProxyNtlm.Size = new Size(224, 20);
      // CheckBoxProxyNtlm TabIndex
      CheckBoxProxyNtlm.TabIndex = 24;
      // CheckBoxProxyNtlm Text
      CheckBoxProxyNtlm.Text = q.bj(-1773451378);
      // CheckBoxProxyNtlm UseVisualStyleBackColor
      CheckBoxProxyNtlm.UseVisualStyleBackColor = false;
      // 
      // TextBoxIctProxyDomain 
      // 
      // TextBoxIctProxyDomain Font
      TextBoxIctProxyDomain.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // TextBoxIctProxyDomain Location
      TextBoxIctProxyDomain.Location = new Point(84, 100);
      // TextBoxIctProxyDomain Name
      TextBoxIctProxyDomain.Name = q.bj(-1773451360);

      // TextBoxIctProxyDomain Size
      TextBoxIctProxyDomain.Size = new Size(168, 21);
      // TextBoxIctProxyDomain TabIndex
      TextBoxIctProxyDomain.TabIndex = 17;
      TextBoxIctProxyDomain.TextChanged += new EventHandler(TextBoxIctProxyDomain_TextChanged);
      // 
      // LabelProxyDomain 
      // 
      // LabelProxyDomain Font
      LabelProxyDomain.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // LabelProxyDomain Location
      LabelProxyDomain.Location = new Point(6, 99);
      // LabelProxyDomain Name
      LabelProxyDomain.Name = q.bj(-1773451312);
      // LabelProxyDomain Size
      LabelProxyDomain.Size = new Size(64, 20);
      // LabelProxyDomain TabIndex
      LabelProxyDomain.TabIndex = 16;
      // LabelProxyDomain Text
      LabelProxyDomain.Text = q.bj(-1773451328);
      // LabelProxyDomain TextAlign
      LabelProxyDomain.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // ButtonCancel 
      //
      // ButtonCancel Anchor 
      ButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      ButtonCancel.Cursor = Cursors.Hand;
      // ButtonCancel DialogResult
      ButtonCancel.DialogResult = DialogResult.Cancel;
      ButtonCancel.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      ButtonCancel.ForeColor = SystemColors.WindowText;
      // ButtonCancel Location
      ButtonCancel.Location = new Point(277, 555);
      // ButtonCancel Name
      ButtonCancel.Name = q.bj(-1773451275);
      // ButtonCancel Size
      ButtonCancel.Size = new Size(80, 23);
      // ButtonCancel TabIndex
      ButtonCancel.TabIndex = 22;
      // ButtonCancel Text
      ButtonCancel.Text = q.bj(-1773451291);
      ButtonCancel.Click += new EventHandler(ButtonCancel_Click);
      // 
      // GroupBoxIctProxy 
      // 
      // GroupBoxIctProxy Anchor
      GroupBoxIctProxy.Anchor = (AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
      // GroupBoxIctProxy Controls
      GroupBoxIctProxy.Controls.Add(CheckBoxExpect100Continue);
      GroupBoxIctProxy.Controls.Add(CheckBoxIctCompression);
      GroupBoxIctProxy.Controls.Add(LabelWebServiceTimeOut);
      GroupBoxIctProxy.Controls.Add(NumericWebServiceTimeOut);
      GroupBoxIctProxy.Controls.Add(CheckBoxKeepAlive10);
      // GroupBoxIctProxy Font
      GroupBoxIctProxy.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // GroupBoxIctProxy Location
      GroupBoxIctProxy.Location = new Point(12, 432);
      // GroupBoxIctProxy Name
      GroupBoxIctProxy.Name = q.bj(-1773451498);
      // GroupBoxIctProxy Size
      GroupBoxIctProxy.Size = new Size(345, 117);
      // GroupBoxIctProxy TabIndex
      GroupBoxIctProxy.TabIndex = 18;
      // GroupBoxIctProxy TabStop
      GroupBoxIctProxy.TabStop = false;
      // GroupBoxIctProxy Text
      GroupBoxIctProxy.Text = q.bj(-1773451518);
      // 
      // CheckBoxExpect100Continue 
      // 
      // CheckBoxExpect100Continue Font
      CheckBoxExpect100Continue.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // CheckBoxExpect100Continue Location
      CheckBoxExpect100Continue.Location = new Point(9, 90);
      // CheckBoxExpect100Continue Name
      CheckBoxExpect100Continue.Name = q.bj(-1773451471); 
      // CheckBoxExpect100Continue Size
      CheckBoxExpect100Continue.Size = new Size(224, 20);
      // CheckBoxExpect100Continue TabIndex
      CheckBoxExpect100Continue.TabIndex = 28;
      // CheckBoxExpect100Continue Text
      CheckBoxExpect100Continue.Text = q.bj(-1773451479);

      CheckBoxExpect100Continue.UseVisualStyleBackColor = false;
      // 
      // CheckBoxIctCompression 
      // 
      // CheckBoxIctCompression Font
      CheckBoxIctCompression.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // CheckBoxIctCompression Location
      CheckBoxIctCompression.Location = new Point(9, 67);
      // CheckBoxIctCompression Name
      CheckBoxIctCompression.Name = q.bj(-1773451441);
      // CheckBoxIctCompression Size
      CheckBoxIctCompression.Size = new Size(224, 20);
      // CheckBoxIctCompression TabIndex
      CheckBoxIctCompression.TabIndex = 27;
      // CheckBoxIctCompression Text
      CheckBoxIctCompression.Text = q.bj(-1773451419);

      CheckBoxIctCompression.UseVisualStyleBackColor = false;
      CheckBoxIctCompression.CheckedChanged += new EventHandler(CheckBoxIctCompression_CheckedChanged);
      // 
      // LabelWebServiceTimeOut 
      // 
      // LabelWebServiceTimeOut Font
      LabelWebServiceTimeOut.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // LabelWebServiceTimeOut Location 
      LabelWebServiceTimeOut.Location = new Point(6, 17);
      // LabelWebServiceTimeOut Name
      LabelWebServiceTimeOut.Name = q.bj(-1773451622);
      // LabelWebServiceTimeOut Size
      LabelWebServiceTimeOut.Size = new Size(64, 20);
      // LabelWebServiceTimeOut TabIndex
      LabelWebServiceTimeOut.TabIndex = 19;

      // LabelWebServiceTimeOut Text
      LabelWebServiceTimeOut.Text = q.bj(-1773451637);
      // LabelWebServiceTimeOut TextAlign
      LabelWebServiceTimeOut.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // NumericWebServiceTimeOut 
      // 
      // NumericWebServiceTimeOut Location
      NumericWebServiceTimeOut.Location = new Point(84, 19);
      // NumericWebServiceTimeOut Maximum
      NumericWebServiceTimeOut.Maximum = new decimal(new int[] {1000, 0, 0, 0});
      // NumericWebServiceTimeOut Minimum
      NumericWebServiceTimeOut.Minimum = new decimal(new int[] {10, 0, 0, 0});
      // NumericWebServiceTimeOut Name
      NumericWebServiceTimeOut.Name = q.bj(-1773451587);
      // NumericWebServiceTimeOut Size
      NumericWebServiceTimeOut.Size = new Size(56, 21);
      // NumericWebServiceTimeOut TabIndex
      NumericWebServiceTimeOut.TabIndex = 20;
      // NumericWebServiceTimeOut Value
      NumericWebServiceTimeOut.Value = new decimal(new int[] {30, 0, 0, 0});
      NumericWebServiceTimeOut.ValueChanged += new EventHandler(NumericWebServiceTimeOut_ValueChanged);
      // 
      // CheckBoxKeepAlive10 
      // 
      // CheckBoxKeepAlive10 Font
      CheckBoxKeepAlive10.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // CheckBoxKeepAlive10 Location
      CheckBoxKeepAlive10.Location = new Point(9, 44);
      // CheckBoxKeepAlive10 Name
      CheckBoxKeepAlive10.Name = q.bj(-1773451606);

      // CheckBoxKeepAlive10 Size
      CheckBoxKeepAlive10.Size = new Size(224, 20);
      // CheckBoxKeepAlive10 TabIndex
      CheckBoxKeepAlive10.TabIndex = 26;
      // CheckBoxKeepAlive10 Text
      CheckBoxKeepAlive10.Text = q.bj(-1773451577);

      CheckBoxKeepAlive10.UseVisualStyleBackColor = false;
      CheckBoxKeepAlive10.CheckedChanged += new EventHandler(CheckBoxKeepAlive10_CheckedChanged);
      // 
      // ButtonTest 
      // 
      // ButtonTest Anchor
      ButtonTest.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
      ButtonTest.Cursor = Cursors.Hand;
      // ButtonTest Font 
      ButtonTest.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      ButtonTest.ForeColor = SystemColors.WindowText;
      // ButtonTest Location
      ButtonTest.Location = new Point(12, 555);
      // ButtonTest Name
      ButtonTest.Name = q.bj(-1773451522);
      // ButtonTest Size
      ButtonTest.Size = new Size(80, 23);
      // ButtonTest TabIndex
      ButtonTest.TabIndex = 25;

      ButtonTest.Text = q.bj(-1773451552);
      ButtonTest.Click += new EventHandler(ButtonTest_Click);
      // 
      // Dialog.InternetSettingsForm 
      // 
      // Dialog.InternetSettingsForm AutoScaleBaseSize 
      this.AutoScaleBaseSize = new Size(6, 14);
      // Dialog.InternetSettingsForm ClientSize
      ClientSize = new Size(369, 590);
      // Dialog.InternetSettingsForm Controls 
      this.Controls.Add(ButtonTest);
      this.Controls.Add(GroupBoxIctProxy);
      this.Controls.Add(ButtonCancel);
      this.Controls.Add(GroupBoxIctProxyAuthentication);
      this.Controls.Add(GroupBoxProxyServer);
      this.Controls.Add(LabelCaption);
      this.Controls.Add(ButtonSave);
      // Dialog.InternetSettingsForm Font 
      this.Font = new Font(q.bj(-1773449326), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      // Dialog.InternetSettingsForm FormBorderStyle 
      FormBorderStyle = FormBorderStyle.FixedSingle;
      // Dialog.InternetSettingsForm MaximizeBox 
      MaximizeBox = false;
      // Dialog.InternetSettingsForm MinimizeBox 
      MinimizeBox = false;
      // Dialog.InternetSettingsForm MinimumSize 
      MinimumSize = new Size(320, 260);
      // Dialog.InternetSettingsForm Name 
      this.Name = q.bj(-1773451753);
      // Dialog.InternetSettingsForm ShowInTaskbar 
      ShowInTaskbar = false;
      // Dialog.InternetSettingsForm Text 
      this.Text = q.bj(-1773450707);
      Load += new EventHandler(InternetSettingsForm_Load);

      GroupBoxProxyServer.ResumeLayout(false);
      GroupBoxProxyServer.PerformLayout();
      GroupBoxIctProxyAuthentication.ResumeLayout(false);
      GroupBoxIctProxyAuthentication.PerformLayout();
      GroupBoxIctProxy.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)NumericWebServiceTimeOut).EndInit();
      ResumeLayout(false);
    }

    #region Allgemein

    /// <summary>
    /// Lade Proxy Einstellungen in den Dialog
    /// </summary>
    private void LoadParameters()
    {
      // When the stored setting selects the system proxy, the text fields show the system default
      // proxy; otherwise they show the stored manual values.
      if ( TMProxy.IctUseInternetExplorer )
        GetParametersSystem();
      else
        GetParametersDialog();

      // Radio buttons in one group box uncheck their siblings, so this order decides the result:
      // manual is selected first, and a true system flag and then a true no-proxy flag each take
      // over. If both flags are true, no proxy wins. Each change raises ReadProxy, but with
      // m_Dialog still false it only adjusts enablement.
      RadioButtonIctProxy.Checked = true;
      RadioButtonSystemProxy.Checked = TMProxy.IctUseInternetExplorer;
      RadioButtonNoProxy.Checked = TMProxy.IctNoProxy;

      // The authentication box is shown checked only when the secure flag is set and a user name
      // is stored; a secure flag with an empty user shows unchecked.
      if ( TMProxy.IctProxySecure && TMProxy.IctProxyUser == string.Empty )
        CheckAuthentication.Checked = false;
      else
        CheckAuthentication.Checked = TMProxy.IctProxySecure;

      TextBoxAuthenticationUser.Text = TMProxy.IctProxyUser;
      TextBoxAuthenticationPassword.Text = TMProxy.IctProxyPassword;
      TextBoxIctProxyDomain.Text = TMProxy.IctProxyDomain;
      CheckBoxProxyNtlm.Checked = TMProxy.IctProxyNTLM;

      // The stored timeout is in milliseconds and the control shows seconds. For example, 45000 is
      // above 10 * 1000 and displays as 45, while 5000 falls back to the minimum of 10.
      if ( TMProxy.IctWebServiceTimeOut > NumericWebServiceTimeOut.Minimum * 1000 )
        NumericWebServiceTimeOut.Value = TMProxy.IctWebServiceTimeOut / 1000;
      else
        NumericWebServiceTimeOut.Value = NumericWebServiceTimeOut.Minimum;

      CheckBoxKeepAlive10.Checked = TMProxy.IctForceKeepAlive10;
      CheckBoxIctCompression.Checked = TMProxy.IctCompression;
      // Expect100Continue is a process-wide ServicePointManager setting rather than a TMProxy
      // value, so the box reflects the current process state.
      CheckBoxExpect100Continue.Checked = System.Net.ServicePointManager.Expect100Continue;
    }

    /// <summary>
    /// With no change since Load the dialog just closes. Otherwise Check must pass; on failure the
    /// dialog stays open and focus rests on the offending control.
    /// </summary>
    private void ButtonSave_Click(object sender, EventArgs e)
    {
      Cursor = Cursors.WaitCursor;
      // Changes existing
      if ( m_Changed )
      {
        if ( Check() )
        {
          // SaveParameters pushes the values into TMProxy; SaveSettingsHelper pushes them again,
          // stores them and clears m_Changed. A storage error is shown in an error box, but Close
          // still runs.
          SaveParameters();
          SaveSettingsHelper();
          ws.Main.UpdateServerSession();
          Close();
        }
      }
      else
        Close();
      // The cursor is reset on every path, including after Close.
      Cursor = Cursors.Default;
    }

    /// <summary>
    /// Test and Save write into the static TMProxy before persisting, so reloading from the
    /// database drops any values that were pushed but not saved. The button also carries
    /// DialogResult.Cancel.
    /// </summary>
    private void ButtonCancel_Click(object sender, EventArgs e)
    {
      TMProxy.LoadProxyConfiguration( m_Link.SqlCon );
      Close();
    }
    #endregion

    #region: Proxy
    /// <summary>
    /// CheckedChanged fires for both the button losing and the button gaining the check, so
    /// ReadProxy runs twice for each switch.
    /// </summary>
    private void RadioButtonNoProxy_CheckedChanged(object sender, EventArgs e)
    {
      ReadProxy();
    }

    private void RadioButtonSystemProxy_CheckedChanged(object sender, EventArgs e)
    {
      ReadProxy();
    }

    private void RadioButtonIctProxy_CheckedChanged(object sender, EventArgs e)
    {
      ReadProxy();
    }

    /// <summary>
    /// Enablement is always updated and the change is flagged. Only after Load (m_Dialog) are the
    /// proxy text fields refreshed: system or no proxy shows the system default proxy, and manual
    /// shows the stored TMProxy values rather than text typed earlier.
    /// </summary>
    private void ReadProxy()
    {
      ChangeRadioButtonsEditParameterTabs();
      m_Changed = true;
      if ( m_Dialog )
      {
      if ( RadioButtonSystemProxy.Checked || RadioButtonNoProxy.Checked )
        GetParametersSystem();
      else
        GetParametersDialog();

      ProxyEnabled();
      }
    }

    /// <summary>
    /// CheckAuthentication is checked
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event arguments</param>
    private void CheckAuthentication_CheckStateChanged(object sender, EventArgs e)
    {
      // Toggling authentication only switches the read-only state of the credential fields; their
      // text is kept.
      ProxyEnabled();
      m_Changed = true;
    }

    #region Controls: Alles
    /// <summary>
    /// TextBoxServer TextChanged
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event arguments</param>
    private void TextBoxServer_TextChanged(object sender, EventArgs e)
    {
      // Each edit handler below only raises the change flag that ButtonSave checks.
      m_Changed = true;
    }

    /// <summary>
    /// CheckLocal CheckStateChanged
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event arguments</param>
    private void CheckLocal_CheckStateChanged(object sender, EventArgs e)
    {
      m_Changed = true;
    }

    /// <summary>
    /// TextBoxLpExceptions TextChanged
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event arguments</param>
    private void TextBoxLpExceptions_TextChanged(object sender, EventArgs e)
    {
      m_Changed = true;
    }

    /// <summary>
    /// TextBoxAuthenticationUser TextChanged
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event arguments</param>
    private void TextBoxAuthenticationUser_TextChanged(object sender, EventArgs e)
    {
      m_Changed = true;
    }

    /// <summary>
    /// TextBoxAuthenticationPassword TextChanged
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event arguments</param>
    private void TextBoxAuthenticationPassword_TextChanged(object sender, EventArgs e)
    {
      m_Changed = true;
    }

    /// <summary>
    /// TextBoxIctProxyDomain TextChanged
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event arguments</param>
    private void TextBoxIctProxyDomain_TextChanged(object sender, EventArgs e)
    {
      m_Changed = true;
    }

    /// <summary>
    /// NumericWebServiceTimeOut ValueChanged
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event arguments</param>
    private void NumericWebServiceTimeOut_ValueChanged(object sender, EventArgs e)
    {
      m_Changed = true;
    }

    /// <summary>
    /// CheckBoxKeepAlive10 CheckChanged
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event arguments</param>
    private void CheckBoxKeepAlive10_CheckedChanged(object sender, EventArgs e)
    {
      m_Changed = true;
    }

    /// <summary>
    /// CheckBoxIctCompression CheckChanged
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event arguments</param>
    private void CheckBoxIctCompression_CheckedChanged(object sender, EventArgs e)
    {
      m_Changed = true;
    }
    #endregion


    /// <summary>
    /// CheckAuthentication and RadioButtonNoProxy checked
    /// </summary>
    private void ProxyEnabled()
    { 
      // Switch on CheckAuthentication and authentication fields
      CheckAuthentication.Enabled = !RadioButtonNoProxy.Checked;

      // The credential fields are editable only when authentication is checked and a proxy is in
      // use. They are made read-only rather than disabled, so their text stays visible.
      if ( CheckAuthentication.Checked && !RadioButtonNoProxy.Checked )
      {
        TextBoxAuthenticationUser.ReadOnly = false;
        TextBoxAuthenticationPassword.ReadOnly = false;
        TextBoxIctProxyDomain.ReadOnly = false;
      }
      else
      {
        TextBoxAuthenticationUser.ReadOnly = true;
        TextBoxAuthenticationPassword.ReadOnly = true;
        TextBoxIctProxyDomain.ReadOnly = true;
      }
    }

    /// <summary>
    /// Change RadioButtonSystemProxy or RadioButtonNoProxy (GroupBoxProxyServer)
    /// </summary>
    private void ChangeRadioButtonsEditParameterTabs()
    { 
      // GroupBoxProxyServer
      if ( RadioButtonSystemProxy.Checked || RadioButtonNoProxy.Checked )
      {
        // With system or no proxy, the server fields display system values and are locked against
        // editing.
        TextBoxServer.ReadOnly   = true;
        TextBoxServerPort.ReadOnly   = true;
        TextBoxLpExceptions.ReadOnly   = true;
        CheckLocal.Enabled = false;
      }
      else
      {
        TextBoxServer.ReadOnly   = false;
        TextBoxServerPort.ReadOnly   = false;
        TextBoxLpExceptions.ReadOnly   = false;
        CheckLocal.Enabled = true;
      }
    }

    /// <summary>
    /// InternetSettingsForm load
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event arguments</param>
    private void InternetSettingsForm_Load(object sender, EventArgs e)
    {
      // LoadParameters runs while m_Dialog is false. Enablement is then derived from the filled
      // controls, and m_Changed is cleared because filling the controls raised the change
      // handlers.
      LoadParameters();

      // RadioButton and CheckBox to settings from form
      ChangeRadioButtonsEditParameterTabs();

      // switch on/off if CheckAuthentication and RadioButtonNoProxy checked
      ProxyEnabled();

      // next calling form changes are existing
      m_Changed = false;
      // Set last so that only user-driven radio changes reload the proxy fields.
      m_Dialog  = true;
    }
    #endregion

    #region Proxy Parameter
    /// <summary>
    /// Get proxy parameters from system
    /// </summary>
    private void GetParametersSystem()
    {
      // Reads the system default proxy. When none is configured, Address is null and the else
      // branch clears the fields.
      WebProxy proxy = WebProxy.GetDefaultProxy();
      if ( proxy != null && proxy.Address != null )
      {
        // GroupBoxProxyServer
        TextBoxServer.Text = proxy.Address.Host;
        // The host and port come from the proxy URI, so the port text is always numeric here.
        TextBoxServerPort.Text = proxy.Address.Port.ToString();
        CheckLocal.Checked = proxy.BypassProxyOnLocal;
        TextBoxLpExceptions.Text = string.Empty;
        // BypassList entries are regular-expression strings. Each one has two fixed substrings
        // removed and is appended, with a separator string placed before every entry after the
        // first.
        foreach ( string address in proxy.BypassList )
        {
          if ( TextBoxLpExceptions.Text!= string.Empty )
            TextBoxLpExceptions.Text += q.bj(-1773451766);

          string ip = address.Replace(q.bj(-1773451725), string.Empty);
          ip = ip.Replace(q.bj(-1773451717), string.Empty);
          TextBoxLpExceptions.Text += ip;
        }
      }
      else
      {
        // GroupBoxProxyServer
        TextBoxServer.Text = string.Empty;
        TextBoxServerPort.Text = string.Empty;
        CheckLocal.Checked = false;
        TextBoxLpExceptions.Text = string.Empty;
      }
    }

    /// <summary>
    /// Lade Proxy Einstellungen vom Client
    /// </summary>
    private void GetParametersDialog()
    {
      // IctProxyServer holds "host:port". For example, "host:8080" fills the server with "host"
      // and the port with "8080". A value without a colon clears both fields, and only the first
      // two pieces are used.
      string [] proxy = TMProxy.IctProxyServer.Split ( new Char[] { ':' } );
      if (proxy.Length>1)
      {
        // GroupBoxProxyServer
        TextBoxServer.Text = proxy[0];
        TextBoxServerPort.Text = proxy[1]; // Port
      }
      else
      {
        // GroupBoxProxyServer
        TextBoxServer.Text = string.Empty;
        TextBoxServerPort.Text = string.Empty;
      }
      // Unlike the system path, the bypass flag and list come straight from the stored values.
      CheckLocal.Checked = TMProxy.IctProxyBypass;
      TextBoxLpExceptions.Text = TMProxy.IctProxyBypassList;
    }

    /// <summary>
    /// Save settings helper
    /// </summary>
    private void SaveSettingsHelper()
    {
      // Pushes the control values, persists TMProxy through the link's connection and clears the
      // change flag. Any exception is shown with the client ID and leaves m_Changed set.
      try
      {
        SaveParameters();
        TMProxy.Save( m_Link.SqlCon );
        m_Changed = false;
      }
      catch (Exception ex)
      { 
        rrErrorBox.Show ( Language.GetText(q.bj(-1773451741), q.bj(-1773451705)), Text, ex, tmSettings.ClientID );
      }
    }
    #endregion

    #region Helper
    /// <summary>
    /// Validates in a fixed order: for a manual proxy, the server must be non-empty and the port
    /// must parse as an Int32 (0 or negative values pass). When authentication applies, user and
    /// password must be non-empty, and the timeout in milliseconds must be positive and within
    /// Int32. The first failure shows a message, focuses the control and returns false.
    /// </summary>
    private bool Check()
    {
      // RadioButtonIctProxy is checked
      if ( RadioButtonIctProxy.Checked )
      {
        // TextBoxServer
        if ( TextBoxServer.Text== string.Empty )
        {
          rrMessageBox.Show( Language.GetText(q.bj(-1773451890), q.bj(-1773451865)));
          TextBoxServer.Select();
          return false;
        }

        // TextBoxServerPort
        int iPort;
        if ( ! Int32.TryParse(TextBoxServerPort.Text, out iPort) )
        {
          rrMessageBox.Show ( Language.GetText(q.bj(-1773451839), q.bj(-1773451802)) );
          TextBoxServerPort.Select();
          return false;
        }
      }

      // CheckAuthentication is checked and RadioButtonNoProxy is not checked
      if ( CheckAuthentication.Checked && !RadioButtonNoProxy.Checked )
      {
        // TextBoxAuthenticationUser
        if ( TextBoxAuthenticationUser.Text== string.Empty )
        {
          rrMessageBox.Show ( Language.GetText(q.bj(-1773452027), q.bj(-1773451974)) );
          TextBoxAuthenticationUser.Select();
          return false;
        }

        // TextBoxAuthenticationPassword
        if ( TextBoxAuthenticationPassword.Text== string.Empty )
        {
          rrMessageBox.Show ( Language.GetText(q.bj(-1773451963), q.bj(-1773451909)) );
          TextBoxAuthenticationPassword.Select();
          return false;
        }
      }

      // NumericWebServiceTimeOut
      try
      {
        // The seconds value is scaled to milliseconds, for example 30 to 30000. With the 10..1000
        // range the result stays between 10000 and 1000000, so the two range checks guard against
        // changes to that range.
        long timeout = System.Convert.ToInt64( NumericWebServiceTimeOut.Value );
        timeout = timeout * 1000;
        // 0 oder < 0
        if ( timeout <= 0 )
        {
          rrMessageBox.Show ( Language.GetText(q.bj(-1773452158), q.bj(-1773452101)) );
          NumericWebServiceTimeOut.Select();
          return false;
        }
        // > Int32.MaxValue !!!
        if ( timeout > Int32.MaxValue )
        {
          rrMessageBox.Show ( Language.GetText(q.bj(-1773452092), q.bj(-1773452035), Int32.MaxValue.ToString()) );
          NumericWebServiceTimeOut.Select();
          return false;
        }
      }
      catch ( Exception ex )
      {
        // A conversion failure is reported like a range failure, with the exception message passed
        // to the text lookup.
        rrMessageBox.Show ( Language.GetText(q.bj(-1773452234), q.bj(-1773452242), ex.Message) );
        NumericWebServiceTimeOut.Select();
        return false;
      }
      return true;
    }

    /// <summary>
    /// Called from the constructor after InitializeComponent. It sets the window title to the
    /// product name and replaces designer texts with Language.GetText results, each lookup taking a
    /// key and a default. Some group box texts are assigned twice; the later value wins. Controls
    /// not listed keep their designer text.
    /// </summary>
    void SetParameters()
    {
      // Set Title
      Text = tmSettings.ServiceProductName;
      // Caption
      LabelCaption.Text = Language.GetText(q.bj(-1773452220), q.bj(-1773450707));
      // GroupBoxProxyServer
      GroupBoxProxyServer.Text = Language.GetText(q.bj(-1773452172), q.bj(-1773451117));
      // GroupBoxIctProxyAuthentication
      GroupBoxIctProxyAuthentication.Text = Language.GetText(q.bj(-1773452179), q.bj(-1773451192));
      // GroupBoxIctProxy
      GroupBoxIctProxy.Text = Language.GetText(q.bj(-1773452410), q.bj(-1773451518));
      // RadioButtonNoProxy
      RadioButtonNoProxy.Text = Language.GetText(q.bj(-1773452367), q.bj(-1773451017));
      // RadioButtonSystemProxy
      RadioButtonSystemProxy.Text = Language.GetText(q.bj(-1773452384), q.bj(-1773451216));
      // RadioButtonIctProxy
      RadioButtonIctProxy.Text = Language.GetText(q.bj(-1773452331), q.bj(-1773451079));
      // GroupBoxProxyServer
      GroupBoxProxyServer.Text = Language.GetText(q.bj(-1773452352), q.bj(-1773451117));
      // LabelServer
      LabelServer.Text = Language.GetText(q.bj(-1773452291), q.bj(-1773450858));
      // LabelPort
      LabelPort.Text = Language.GetText(q.bj(-1773452305), q.bj(-1773451238));
      // CheckLocal
      CheckLocal.Text = Language.GetText(q.bj(-1773452526), q.bj(-1773450872));
      // LabelLpExceptions
      LabelLpExceptions.Text = Language.GetText(q.bj(-1773452543), q.bj(-1773450737));
      // GroupBoxIctProxyAuthentication
      GroupBoxIctProxyAuthentication.Text = Language.GetText(q.bj(-1773452481), q.bj(-1773451192));
      // LabelAuthenticationUser
      LabelAuthenticationUser.Text = Language.GetText(q.bj(-1773452500), q.bj(-1773452449));
      // LabelAuthenticationPassword
      LabelAuthenticationPassword.Text = Language.GetText(q.bj(-1773452466), q.bj(-1773450935));
      // LabelProxyDomain
      LabelProxyDomain.Text = Language.GetText(q.bj(-1773452431), q.bj(-1773451328));
      // GroupBoxIctProxy
      GroupBoxIctProxy.Text = Language.GetText(q.bj(-1773452446), q.bj(-1773451518));
      // LabelWebServiceTimeOut
      LabelWebServiceTimeOut.Text = Language.GetText(q.bj(-1773452655), q.bj(-1773451637));
      // ButtonSave
      ButtonSave.Text = Language.GetText(q.bj(-1773452669), q.bj(-1773450509));
      // ButtonCancel
      ButtonCancel.Text = Language.GetText(q.bj(-1773452621), q.bj(-1773451291));
      // CheckAuthentication
      CheckAuthentication.Text = Language.GetText(q.bj(-1773452640), q.bj(-1773452579));
    }

    /// <summary>
    /// Pushes the values, then runs the test, which pushes and persists again, so a test also
    /// stores the current settings without Save. The resulting message is shown whether the test
    /// passed or failed.
    /// </summary>
    private void ButtonTest_Click(object sender, System.EventArgs e)
    {
      try
      {
        Cursor = Cursors.WaitCursor;
        SaveParameters();

        string strMessage;
        TestSoapWebServiceTest ( out strMessage );
        rrMessageBox.Show ( strMessage);
      }
      catch ( Exception ex )
      {
       // Exceptions, such as a non-numeric port, are shown in the error box; finally restores the
       // cursor.
       rrErrorBox.Show ( Language.GetText(q.bj(-1773452547), q.bj(-1773452778)), Text, ex, tmSettings.ClientID );
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Save proxy parameters to client
    /// </summary>
    private void SaveParameters()
    {
      // An empty port becomes 0. Non-numeric text makes Int32.Parse throw; the Save path has
      // already validated the port for a manual proxy, and the Test path catches the exception in
      // ButtonTest_Click.
      int iProxyPort = 0;
      if ( ! String.IsNullOrEmpty(TextBoxServerPort.Text) )
        iProxyPort = Int32.Parse(TextBoxServerPort.Text);

      // The timeout is read from the control's text in seconds and passed in milliseconds, so "30"
      // becomes 30000.
      TMProxy.SetProxy (
        RadioButtonSystemProxy.Checked, RadioButtonNoProxy.Checked,
        TextBoxServer.Text, iProxyPort,
        CheckLocal.Checked, TextBoxLpExceptions.Text,
        Int32.Parse(NumericWebServiceTimeOut.Text) * 1000, 
        CheckBoxKeepAlive10.Checked );
      // true, false Expect100Continue
      System.Net.ServicePointManager.Expect100Continue = CheckBoxExpect100Continue.Checked; 

      // Credentials are passed whatever the check box state; the first argument tells TMProxy
      // whether to use them.
      TMProxy.SetProxyAuthentification ( CheckAuthentication.Checked, TextBoxAuthenticationUser.Text, TextBoxAuthenticationPassword.Text, 
        TextBoxIctProxyDomain.Text, CheckBoxProxyNtlm.Checked );
      TMProxy.IctCompression = CheckBoxIctCompression.Checked;
    }

    /// <summary>
    /// Test webservice with settings helper
    /// </summary>
    /// <param name="strMessage">Result message</param>
    /// <returns>true, if test succeeded</returns>
    private bool TestSoapWebServiceTest( out string strMessage )
    {
      // Tries the settings as entered. On a 407 it first tries NTLM without explicit credentials,
      // then, if a domain was entered, the user and password without the domain, and finally, if a
      // 407 persists, the same settings with forced keep-alive switched off. A variant that
      // succeeds is written back to the controls and stored.
      int iResult = 0;

      strMessage = string.Empty;
      SaveParameters();
      SaveSettingsHelper();

      // Proxy + Authebtification: Ja + Ja
      if ( WebServerInfo.TestSoapWebService(out strMessage, out iResult) )
      {
        // The settings as entered work, and they were already stored above.
        return true;
      }
      // 407 Proxy Authentifizierung
      else if ( iResult == (int) System.Net.HttpStatusCode.ProxyAuthenticationRequired )
      {
        // Setze NTLM und Kerberos
        TMProxy.SetProxyAuthentification ( false, 
          string.Empty, string.Empty, string.Empty, true );
        
        // Proxy + NTLM + Kerberos: Ja + Ja + Ja
        if ( WebServerInfo.TestSoapWebService(out strMessage, out iResult) )
        {
          // The authentication fields are set to this variant before saving, so the stored
          // settings match the variant that worked.
          CheckAuthentication.Checked = false;
          // The controls are set to match the NTLM variant, so SaveParameters stores exactly what
          // succeeded.
          TextBoxAuthenticationUser.Text = string.Empty;
          TextBoxAuthenticationPassword.Text = string.Empty;
          CheckBoxProxyNtlm.Checked = true;
          TextBoxIctProxyDomain.Text = string.Empty;   
          SaveParameters();
          SaveSettingsHelper();
          return true;
        }
        // Wurde eine Domäne angegeben?
        else if ( TextBoxIctProxyDomain.Text != string.Empty )
        {
          // Setze Basic
          TMProxy.SetProxyAuthentification ( true,
            TextBoxAuthenticationUser.Text, TextBoxAuthenticationPassword.Text, string.Empty, CheckBoxProxyNtlm.Checked );
          
          // Proxy + Basic: Ja + Ja
          if ( WebServerInfo.TestSoapWebService(out strMessage, out iResult) )
          {
            // The user and password without a domain succeeded, so the domain is cleared before
            // storing.
            TextBoxIctProxyDomain.Text = string.Empty;        
            SaveParameters();
            SaveSettingsHelper();
            return true;
          }
        }

        // Kein 407 Proxy Authentifizierung Error mehr? Dann beende die Funktion
        if ( iResult != (int) System.Net.HttpStatusCode.ProxyAuthenticationRequired )
          return false;
        // IctForceKeepAlive10 erst einmal deaktivieren
        if ( TMProxy.IctForceKeepAlive10 )
        {
          // Keep-alive is switched off in TMProxy and the test is repeated. On success a flag
          // record is written through Flags when a connection exists; SaveSettingsHelper is not
          // called on this path. On failure the setting is restored.
          TMProxy.SetIctKeepAlive ( false );
          if ( WebServerInfo.TestSoapWebService(out strMessage, out iResult) )
          {
            if ( m_Link.SqlCon != null )
              new Flags(m_Link.SqlCon).SaveFlag( q.bj(-1773452712), q.bj(-1773452678));
            return true;
          }
          // Einstellung wiederherstellen
          else
            TMProxy.SetIctKeepAlive ( true );
        }
      }
      // Reached when the first attempt fails with a status other than 407, or when every retry
      // fails.
      return false;
    }
    #endregion

    #region Eigener Erzeugungscode ---------------------------------------------

    // Required designer variable.
    private System.ComponentModel.Container components = null;
    private Button ButtonSave;
    private TextBox TextBoxLpExceptions;
    private Label LabelLpExceptions;
    private Label LabelCaption;
    private TextBox TextBoxServer;
    private Label LabelServer;
    private CheckBox CheckLocal;
    private CheckBox CheckAuthentication;
    private TextBox TextBoxAuthenticationUser;
    private Label LabelAuthenticationUser;
    private TextBox TextBoxAuthenticationPassword;
    private Label LabelAuthenticationPassword;
    private GroupBox GroupBoxProxyServer;
    private RadioButton RadioButtonIctProxy;
    private RadioButton RadioButtonNoProxy;
    private TextBox TextBoxServerPort;
    private Label LabelPort;
    private RadioButton RadioButtonSystemProxy;
    private GroupBox GroupBoxIctProxyAuthentication;
    private CheckBox CheckBoxProxyNtlm;
    private TextBox TextBoxIctProxyDomain;
    private Label LabelProxyDomain;
    private Button ButtonCancel;
    private GroupBox GroupBoxIctProxy;
    private CheckBox CheckBoxExpect100Continue;
    private CheckBox CheckBoxIctCompression;
    private Label LabelWebServiceTimeOut;
    private NumericUpDown NumericWebServiceTimeOut;
    private CheckBox CheckBoxKeepAlive10;
    private Button ButtonTest;

    /// <summary>
    /// The link is stored before anything else because Cancel and the save paths use its
    /// connection. Captions are localized here, while values are loaded later, in the Load handler.
    /// </summary>
    public InternetSettingsForm(Linkage link)
    {
      // Save linkage
      m_Link = link;
      
      // Initialize windows control elements
      InitializeComponent();

      // Initialize icon
      if ( ClientSettings.AppIcon != null )
        Icon = ClientSettings.AppIcon;

      // Set parameters and captions
      SetParameters();
    }

    /// <summary>
    /// Execute after Dispose() on object
    /// </summary>
    /// <param name="disposing">true, wenn verwaltete Ressourcen freigegeben werden</param>
    protected override void Dispose(bool disposing)
    {
      // Releases the designer container when managed resources are disposed, then lets Form
      // dispose its child controls.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion
  }
}
