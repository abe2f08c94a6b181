namespace TM.Server.WebService3 {
using TM.Server.WebService4;
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


public partial class TGAccess3 : System.Web.Services.Protocols.SoapHttpClientProtocol {

    /// <summary>
    /// Explicit accessors keep each event's subscribers in its own backing field, so this event's
    /// list is in mv. The field stays null until the first handler is added.
    /// </summary>
    public event SelectCardIssueArrayCountCompletedEventHandler SelectCardIssueArrayCountCompleted {
        add {
            // Delegate.Combine returns the added handler itself when mv is null. Adding the same
            // handler twice puts it in the list twice, so it then runs twice per notice.
            this.mv = ((SelectCardIssueArrayCountCompletedEventHandler)(System.Delegate.Combine(this.mv, value)));
        }
        remove {
            // Delegate.Remove takes out only the last matching entry, so a handler added twice
            // needs two removals. A handler that was never added leaves mv unchanged. Removing the
            // last handler sets mv back to null.
            this.mv = ((SelectCardIssueArrayCountCompletedEventHandler)(System.Delegate.Remove(this.mv, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field mw. Combine and Remove return the base Delegate
    /// type, so the cast back to the handler type is needed before the result can be stored.
    /// </summary>
    public event SelectCardIssueArrayCompletedEventHandler SelectCardIssueArrayCompleted {
        add {
            this.mw = ((SelectCardIssueArrayCompletedEventHandler)(System.Delegate.Combine(this.mw, value)));
        }
        remove {
            this.mw = ((SelectCardIssueArrayCompletedEventHandler)(System.Delegate.Remove(this.mw, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field mx. A null value passed to add or remove leaves the
    /// field unchanged.
    /// </summary>
    public event SelectCardIssueIdListCompletedEventHandler SelectCardIssueIdListCompleted {
        add {
            this.mx = ((SelectCardIssueIdListCompletedEventHandler)(System.Delegate.Combine(this.mx, value)));
        }
        remove {
            this.mx = ((SelectCardIssueIdListCompletedEventHandler)(System.Delegate.Remove(this.mx, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field my. Delegates are immutable, so each add or remove
    /// builds a new list and assigns it to the field. A copy read earlier keeps its old set of
    /// handlers.
    /// </summary>
    public event SelectCardIssueCompletedEventHandler SelectCardIssueCompleted {
        add {
            this.my = ((SelectCardIssueCompletedEventHandler)(System.Delegate.Combine(this.my, value)));
        }
        remove {
            this.my = ((SelectCardIssueCompletedEventHandler)(System.Delegate.Remove(this.my, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field mz.
    /// </summary>
    public event SelectCardArrayCountCompletedEventHandler SelectCardArrayCountCompleted {
        add {
            this.mz = ((SelectCardArrayCountCompletedEventHandler)(System.Delegate.Combine(this.mz, value)));
        }
        remove {
            this.mz = ((SelectCardArrayCountCompletedEventHandler)(System.Delegate.Remove(this.mz, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field na.
    /// </summary>
    public event SelectCardArrayCompletedEventHandler SelectCardArrayCompleted {
        add {
            this.na = ((SelectCardArrayCompletedEventHandler)(System.Delegate.Combine(this.na, value)));
        }
        remove {
            this.na = ((SelectCardArrayCompletedEventHandler)(System.Delegate.Remove(this.na, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field nb.
    /// </summary>
    public event SelectVehicleArrayCountCompletedEventHandler SelectVehicleArrayCountCompleted {
        add {
            this.nb = ((SelectVehicleArrayCountCompletedEventHandler)(System.Delegate.Combine(this.nb, value)));
        }
        remove {
            this.nb = ((SelectVehicleArrayCountCompletedEventHandler)(System.Delegate.Remove(this.nb, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field nc.
    /// </summary>
    public event SelectVehicleCompletedEventHandler SelectVehicleCompleted {
        add {
            this.nc = ((SelectVehicleCompletedEventHandler)(System.Delegate.Combine(this.nc, value)));
        }
        remove {
            this.nc = ((SelectVehicleCompletedEventHandler)(System.Delegate.Remove(this.nc, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field nd.
    /// </summary>
    public event SelectVehicleCodeArrayCompletedEventHandler SelectVehicleCodeArrayCompleted {
        add {
            this.nd = ((SelectVehicleCodeArrayCompletedEventHandler)(System.Delegate.Combine(this.nd, value)));
        }
        remove {
            this.nd = ((SelectVehicleCodeArrayCompletedEventHandler)(System.Delegate.Remove(this.nd, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field ne.
    /// </summary>
    public event SelectVehicleArrayCompletedEventHandler SelectVehicleArrayCompleted {
        add {
            this.ne = ((SelectVehicleArrayCompletedEventHandler)(System.Delegate.Combine(this.ne, value)));
        }
        remove {
            this.ne = ((SelectVehicleArrayCompletedEventHandler)(System.Delegate.Remove(this.ne, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field nf, for notices about vehicle inserts or
    /// amendments.
    /// </summary>
    public event InsertAmendVehicleCompletedEventHandler InsertAmendVehicleCompleted {
        add {
            this.nf = ((InsertAmendVehicleCompletedEventHandler)(System.Delegate.Combine(this.nf, value)));
        }
        remove {
            this.nf = ((InsertAmendVehicleCompletedEventHandler)(System.Delegate.Remove(this.nf, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field ng. It is separate from
    /// InsertAmendVehicleCompleted, so a subscriber to one event gets no notices for the other.
    /// </summary>
    public event InsertAmendVehicle2CompletedEventHandler InsertAmendVehicle2Completed {
        add {
            this.ng = ((InsertAmendVehicle2CompletedEventHandler)(System.Delegate.Combine(this.ng, value)));
        }
        remove {
            this.ng = ((InsertAmendVehicle2CompletedEventHandler)(System.Delegate.Remove(this.ng, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field nh, for notices about agency inserts or amendments.
    /// </summary>
    public event InsertAmendAgencyCompletedEventHandler InsertAmendAgencyCompleted {
        add {
            this.nh = ((InsertAmendAgencyCompletedEventHandler)(System.Delegate.Combine(this.nh, value)));
        }
        remove {
            this.nh = ((InsertAmendAgencyCompletedEventHandler)(System.Delegate.Remove(this.nh, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field ni.
    /// </summary>
    public event SelectAgencyCompletedEventHandler SelectAgencyCompleted {
        add {
            this.ni = ((SelectAgencyCompletedEventHandler)(System.Delegate.Combine(this.ni, value)));
        }
        remove {
            this.ni = ((SelectAgencyCompletedEventHandler)(System.Delegate.Remove(this.ni, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field nj.
    /// </summary>
    public event SelectAgencyIdArrayCompletedEventHandler SelectAgencyIdArrayCompleted {
        add {
            this.nj = ((SelectAgencyIdArrayCompletedEventHandler)(System.Delegate.Combine(this.nj, value)));
        }
        remove {
            this.nj = ((SelectAgencyIdArrayCompletedEventHandler)(System.Delegate.Remove(this.nj, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field nk.
    /// </summary>
    public event SelectAgencyArrayCompletedEventHandler SelectAgencyArrayCompleted {
        add {
            this.nk = ((SelectAgencyArrayCompletedEventHandler)(System.Delegate.Combine(this.nk, value)));
        }
        remove {
            this.nk = ((SelectAgencyArrayCompletedEventHandler)(System.Delegate.Remove(this.nk, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field nl.
    /// </summary>
    public event SelectAgencyArrayCountCompletedEventHandler SelectAgencyArrayCountCompleted {
        add {
            this.nl = ((SelectAgencyArrayCountCompletedEventHandler)(System.Delegate.Combine(this.nl, value)));
        }
        remove {
            this.nl = ((SelectAgencyArrayCountCompletedEventHandler)(System.Delegate.Remove(this.nl, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field nm.
    /// </summary>
    public event SelectSyncStatsCompletedEventHandler SelectSyncStatsCompleted {
        add {
            this.nm = ((SelectSyncStatsCompletedEventHandler)(System.Delegate.Combine(this.nm, value)));
        }
        remove {
            this.nm = ((SelectSyncStatsCompletedEventHandler)(System.Delegate.Remove(this.nm, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field nn.
    /// </summary>
    public event SelectStoryListCountCompletedEventHandler SelectStoryListCountCompleted {
        add {
            this.nn = ((SelectStoryListCountCompletedEventHandler)(System.Delegate.Combine(this.nn, value)));
        }
        remove {
            this.nn = ((SelectStoryListCountCompletedEventHandler)(System.Delegate.Remove(this.nn, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field no.
    /// </summary>
    public event SelectStoryListCompletedEventHandler SelectStoryListCompleted {
        add {
            this.no = ((SelectStoryListCompletedEventHandler)(System.Delegate.Combine(this.no, value)));
        }
        remove {
            this.no = ((SelectStoryListCompletedEventHandler)(System.Delegate.Remove(this.no, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field np.
    /// </summary>
    public event SelectStorySummaryListCompletedEventHandler SelectStorySummaryListCompleted {
        add {
            this.np = ((SelectStorySummaryListCompletedEventHandler)(System.Delegate.Combine(this.np, value)));
        }
        remove {
            this.np = ((SelectStorySummaryListCompletedEventHandler)(System.Delegate.Remove(this.np, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field nq.
    /// </summary>
    public event SelectStorySummaryCompletedEventHandler SelectStorySummaryCompleted {
        add {
            this.nq = ((SelectStorySummaryCompletedEventHandler)(System.Delegate.Combine(this.nq, value)));
        }
        remove {
            this.nq = ((SelectStorySummaryCompletedEventHandler)(System.Delegate.Remove(this.nq, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field nr.
    /// </summary>
    public event SelectInfringementListCountCompletedEventHandler SelectInfringementListCountCompleted {
        add {
            this.nr = ((SelectInfringementListCountCompletedEventHandler)(System.Delegate.Combine(this.nr, value)));
        }
        remove {
            this.nr = ((SelectInfringementListCountCompletedEventHandler)(System.Delegate.Remove(this.nr, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field ns. It is separate from
    /// SelectInfringementListCountCompleted.
    /// </summary>
    public event SelectInfringementListCountMlCompletedEventHandler SelectInfringementListCountMlCompleted {
        add {
            this.ns = ((SelectInfringementListCountMlCompletedEventHandler)(System.Delegate.Combine(this.ns, value)));
        }
        remove {
            this.ns = ((SelectInfringementListCountMlCompletedEventHandler)(System.Delegate.Remove(this.ns, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field nt. It is separate from the Ml variant above.
    /// </summary>
    public event SelectInfringementListCountMl07CompletedEventHandler SelectInfringementListCountMl07Completed {
        add {
            this.nt = ((SelectInfringementListCountMl07CompletedEventHandler)(System.Delegate.Combine(this.nt, value)));
        }
        remove {
            this.nt = ((SelectInfringementListCountMl07CompletedEventHandler)(System.Delegate.Remove(this.nt, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field nu.
    /// </summary>
    public event SelectInfringementListCountChartCompletedEventHandler SelectInfringementListCountChartCompleted {
        add {
            this.nu = ((SelectInfringementListCountChartCompletedEventHandler)(System.Delegate.Combine(this.nu, value)));
        }
        remove {
            this.nu = ((SelectInfringementListCountChartCompletedEventHandler)(System.Delegate.Remove(this.nu, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field nv. Each event has a field of its own, so two
    /// events that share a field would fire each other's subscribers.
    /// </summary>
    public event SelectInfringementListCountChartMlCompletedEventHandler SelectInfringementListCountChartMlCompleted {
        add {
            this.nv = ((SelectInfringementListCountChartMlCompletedEventHandler)(System.Delegate.Combine(this.nv, value)));
        }
        remove {
            this.nv = ((SelectInfringementListCountChartMlCompletedEventHandler)(System.Delegate.Remove(this.nv, value)));
        }
    }
}
}
