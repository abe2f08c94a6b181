/*
 * Declares event signatures for data objects; through out parameters a handler hands back a cancel
 * flag, a validation result or whether it displayed a message, while rrDataObjectFieldValue
 * returns a bool and rrColumnDependancyHandler carries a field name.
 */
using System;
using System.Windows.Forms;

using VelvoVex.Controls;
using VelvoVex.Controls.DataGridCtrl;
using VelvoVex.Controls.TextCtrl;

using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Data.CtrlSetup;

namespace VelvoVex.Data
{
	public delegate void rrTableCancelSaveEvent(Object sender, EventArgs e, out bool Cancel);
	public delegate void rrColumnDependancyHandler(Object sender, EventArgs e, string dependantField);
	public delegate void rrDataObjectFieldValidate(Object sender, EventArgs e, out bool Validated);
	public delegate bool rrDataObjectFieldValue(Object sender, EventArgs e, Object NewValue);
	public delegate void rrControlBindingHandler(Object sender, EventArgs e, rrControlBinding rrCB);
	public delegate void rrDataObjectMessageHandler(Object sender, EventArgs e, string Message, string Title, out bool Displayed);
}
