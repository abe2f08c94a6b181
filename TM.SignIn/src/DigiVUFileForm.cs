/*
 * Declares a callback type that takes a VUDeviceBaseFile paired with a VUFileControl.
 */
using System.Windows.Forms;
using Zenvavia.VUTools;

namespace TM.SignIn
{
    public delegate void DigiVUFileDelegate(VUDeviceBaseFile vuFile, VUFileControl vufControl);
}
