/*
 * Pairs a database field name with the form control that shows it, plus an optional caption label
 * or group header; the values are set at construction and can only be read afterwards.
 */
using System.Windows.Forms;


using VelvoVex.SQL;
using VelvoVex.SQL.Data;

using VelvoVex.Controls;
using VelvoVex.Controls.GroupBox;

namespace VelvoVex.Data
{
	/// <summary>
	/// Summary description for rrControlBinding.
	/// </summary>
	public class rrControlBinding
	{
		private string field;
		private rrControl control;
		private rrGroupHeader grpheader;
		private Label label;
		/// <summary>
		/// Every public constructor comes through here and passes null for whichever of label or
		/// group header it lacks, so a binding built through them carries at most one of the two.
		/// </summary>
		private rrControlBinding(string FieldName,rrControl frmControl,Label frmLabel, rrGroupHeader frmGrpHeader)
		{
			field=FieldName;
			control=frmControl;
			label=frmLabel;
			grpheader=frmGrpHeader;
		}

		public rrControlBinding(string FieldName,rrControl frmControl):this(FieldName,frmControl,null,null)
		{
		}
		public rrControlBinding(string FieldName,rrControl frmControl, Label frmLabel):this(FieldName,frmControl,frmLabel,null)
		{
		}
		public rrControlBinding(string FieldName,rrControl frmControl, rrGroupHeader frmGrpHeader):this(FieldName,frmControl,null,frmGrpHeader)
		{
		}
		

		public string Field
		{
			get{return field;}
		}
		public rrControl Control
		{
			get{return control;}
		}
		public Label Label
		{
			get{return label;}
		}
		public rrGroupHeader grpHeader
		{
			get{return grpheader;}
		}
	}
}
