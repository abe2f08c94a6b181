/*
 * Declares a handler delegate that carries a message string besides sender and event arguments.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Xml.Schema;


using TM;

namespace TM.Tacho.Vehicle
{
	public delegate void VuMessageHandler(object sender, EventArgs e, String message);
}
