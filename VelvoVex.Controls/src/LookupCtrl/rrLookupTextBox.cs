/*
 * Text box that remembers its last two texts and raises TextChangedByUser on each text change
 * unless LookupOn is false. SetPreviousValue turns LookupOn off so that restoring the old text
 * does not raise that event.
 */
#region Using Directives

using System;
using System.Windows.Forms; 			
									
using VelvoVex.SQL;					
using VelvoVex.Controls;				
using VelvoVex.Controls.TextCtrl;		

using VelvoVex.Controls.MessageBox;

#endregion

namespace VelvoVex.Controls.LookupCtrl
{
	public class rrLookupTextBox : VelvoVex.Controls.TextCtrl.rrTxt
	{
		//Variables---------------------------------------------------------------*
		private bool _LookupOn = true;	
		#region  Previous Value Management Variables

		private string _PreviousValue = String.Empty;

		private string _CurrentValue = String.Empty;

		#endregion



		// Constructor ------------------------------------------------------------*
		public rrLookupTextBox()
		{

			this.TextChanged +=new EventHandler(rrLookupTextBox_TextChanged);

		}

		public bool LookupOn
		{
			get {return _LookupOn;}
			set {_LookupOn = value;}
		}

		/// <summary>
		/// Restores the previous value of the ctrl without raising TextChangedByUser.
		/// </summary>
		public void SetPreviousValue()
		{
			ClientSettings.Log.LogEvent("rrDropDownBox : Set Text To previous value.");
            // Setting Text raises TextChanged, which shifts the history again. After typing A then
            // B, previous is A and current is B; restoring gives previous B and current A, so a
            // second call goes back to B.
            LookupOn = false;
            Text = _PreviousValue;
            LookupOn = true;
		}

		#region LookupBoxEventHandler

		public event rrLookupTextBoxEventHandler TextChangedByUser;

		protected void OnTextChangedByUser(System.EventArgs e, string TextValue)
		{
			if (TextChangedByUser != null) 
			{
				TextChangedByUser(this,e,TextValue);
			}
		}

		#endregion
		
		#region Previous Value Management

		private void rrLookupTextBox_TextChanged(object sender, EventArgs e)
		{
			GetPreviousValue();

			if (LookupOn) { OnTextChangedByUser(new EventArgs(), Text); }

		}

		/// <summary>
		/// Records rather than returns: calling it again without a text change makes previous equal
		/// current.
		/// </summary>
		public void GetPreviousValue()
		{
			_PreviousValue = _CurrentValue;
			_CurrentValue = Text;
		}

		#endregion

	}
}
