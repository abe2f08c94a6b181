/*
 * A bindable list of modem network profiles, adding no members of its own.
 */
using System.ComponentModel;
using Valnenix.System;

namespace Valnenix.digiSerial{
public class ModemNetworks : BindingList<ModemNetwork>
{
}

}
