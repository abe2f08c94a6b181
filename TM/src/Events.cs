/*
 * Declares a delegate type whose handlers receive the sender, the event arguments and a company
 * code string.
 */
using System;
using System.ServiceProcess;

using VelvoVex;

namespace TM
{
	public delegate void CompanySelectedHandler(object sender, EventArgs e, string compCode);
}
