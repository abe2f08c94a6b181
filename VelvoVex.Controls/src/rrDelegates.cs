/*
 * Two event signatures; the second uses CancelEventArgs, so handlers can set Cancel.
 */
using System;
using System.ComponentModel;

namespace VelvoVex.Controls
{
	public delegate void MenuItemTextBoxHandler(object sender, EventArgs e, string text);
	public delegate void rrValueChangeHandler(object sender, CancelEventArgs e, object NewValue);
}
