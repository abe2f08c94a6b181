using System;

namespace TM.SignIn.Visitors
{
    /// <summary>
    /// An event used to raise once a company has been selected.
    /// </summary>
    public delegate void VisitorSelectCompanyEvent(object sender, EventArgs e, long LkCompsId);
    /// <summary>
    /// Raised with the visitor, their company and the recorded time.
    /// </summary>
    public delegate void VisitorTimeEvent(object sender, EventArgs e, long LkVisitorId, long LkCompsId, DateTime TimeStamp);
}
