namespace TM.Server.WebService3 {
using TM.Server.WebService4;
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


public partial class TGAccess3 : System.Web.Services.Protocols.SoapHttpClientProtocol {

    /// <summary>
    /// Explicit accessors keep each event's subscribers in its own backing field, so this event's
    /// list is in selectCardIssueArrayCountCompletedHandler. The field stays null until the first handler is added.
    /// </summary>
    public event SelectCardIssueArrayCountCompletedEventHandler SelectCardIssueArrayCountCompleted {
        add {
            // Delegate.Combine returns the added handler itself when selectCardIssueArrayCountCompletedHandler is null. Adding the same
            // handler twice puts it in the list twice, so it then runs twice per notice.
            this.selectCardIssueArrayCountCompletedHandler = ((SelectCardIssueArrayCountCompletedEventHandler)(System.Delegate.Combine(this.selectCardIssueArrayCountCompletedHandler, value)));
        }
        remove {
            // Delegate.Remove takes out only the last matching entry, so a handler added twice
            // needs two removals. A handler that was never added leaves selectCardIssueArrayCountCompletedHandler unchanged. Removing the
            // last handler sets selectCardIssueArrayCountCompletedHandler back to null.
            this.selectCardIssueArrayCountCompletedHandler = ((SelectCardIssueArrayCountCompletedEventHandler)(System.Delegate.Remove(this.selectCardIssueArrayCountCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectCardIssueArrayCompletedHandler. Combine and Remove return the base Delegate
    /// type, so the cast back to the handler type is needed before the result can be stored.
    /// </summary>
    public event SelectCardIssueArrayCompletedEventHandler SelectCardIssueArrayCompleted {
        add {
            this.selectCardIssueArrayCompletedHandler = ((SelectCardIssueArrayCompletedEventHandler)(System.Delegate.Combine(this.selectCardIssueArrayCompletedHandler, value)));
        }
        remove {
            this.selectCardIssueArrayCompletedHandler = ((SelectCardIssueArrayCompletedEventHandler)(System.Delegate.Remove(this.selectCardIssueArrayCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectCardIssueIdListCompletedHandler. A null value passed to add or remove leaves the
    /// field unchanged.
    /// </summary>
    public event SelectCardIssueIdListCompletedEventHandler SelectCardIssueIdListCompleted {
        add {
            this.selectCardIssueIdListCompletedHandler = ((SelectCardIssueIdListCompletedEventHandler)(System.Delegate.Combine(this.selectCardIssueIdListCompletedHandler, value)));
        }
        remove {
            this.selectCardIssueIdListCompletedHandler = ((SelectCardIssueIdListCompletedEventHandler)(System.Delegate.Remove(this.selectCardIssueIdListCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectCardIssueCompletedHandler. Delegates are immutable, so each add or remove
    /// builds a new list and assigns it to the field. A copy read earlier keeps its old set of
    /// handlers.
    /// </summary>
    public event SelectCardIssueCompletedEventHandler SelectCardIssueCompleted {
        add {
            this.selectCardIssueCompletedHandler = ((SelectCardIssueCompletedEventHandler)(System.Delegate.Combine(this.selectCardIssueCompletedHandler, value)));
        }
        remove {
            this.selectCardIssueCompletedHandler = ((SelectCardIssueCompletedEventHandler)(System.Delegate.Remove(this.selectCardIssueCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectCardArrayCountCompletedHandler.
    /// </summary>
    public event SelectCardArrayCountCompletedEventHandler SelectCardArrayCountCompleted {
        add {
            this.selectCardArrayCountCompletedHandler = ((SelectCardArrayCountCompletedEventHandler)(System.Delegate.Combine(this.selectCardArrayCountCompletedHandler, value)));
        }
        remove {
            this.selectCardArrayCountCompletedHandler = ((SelectCardArrayCountCompletedEventHandler)(System.Delegate.Remove(this.selectCardArrayCountCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectCardArrayCompletedHandler.
    /// </summary>
    public event SelectCardArrayCompletedEventHandler SelectCardArrayCompleted {
        add {
            this.selectCardArrayCompletedHandler = ((SelectCardArrayCompletedEventHandler)(System.Delegate.Combine(this.selectCardArrayCompletedHandler, value)));
        }
        remove {
            this.selectCardArrayCompletedHandler = ((SelectCardArrayCompletedEventHandler)(System.Delegate.Remove(this.selectCardArrayCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectVehicleArrayCountCompletedHandler.
    /// </summary>
    public event SelectVehicleArrayCountCompletedEventHandler SelectVehicleArrayCountCompleted {
        add {
            this.selectVehicleArrayCountCompletedHandler = ((SelectVehicleArrayCountCompletedEventHandler)(System.Delegate.Combine(this.selectVehicleArrayCountCompletedHandler, value)));
        }
        remove {
            this.selectVehicleArrayCountCompletedHandler = ((SelectVehicleArrayCountCompletedEventHandler)(System.Delegate.Remove(this.selectVehicleArrayCountCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectVehicleCompletedHandler.
    /// </summary>
    public event SelectVehicleCompletedEventHandler SelectVehicleCompleted {
        add {
            this.selectVehicleCompletedHandler = ((SelectVehicleCompletedEventHandler)(System.Delegate.Combine(this.selectVehicleCompletedHandler, value)));
        }
        remove {
            this.selectVehicleCompletedHandler = ((SelectVehicleCompletedEventHandler)(System.Delegate.Remove(this.selectVehicleCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectVehicleCodeArrayCompletedHandler.
    /// </summary>
    public event SelectVehicleCodeArrayCompletedEventHandler SelectVehicleCodeArrayCompleted {
        add {
            this.selectVehicleCodeArrayCompletedHandler = ((SelectVehicleCodeArrayCompletedEventHandler)(System.Delegate.Combine(this.selectVehicleCodeArrayCompletedHandler, value)));
        }
        remove {
            this.selectVehicleCodeArrayCompletedHandler = ((SelectVehicleCodeArrayCompletedEventHandler)(System.Delegate.Remove(this.selectVehicleCodeArrayCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectVehicleArrayCompletedHandler.
    /// </summary>
    public event SelectVehicleArrayCompletedEventHandler SelectVehicleArrayCompleted {
        add {
            this.selectVehicleArrayCompletedHandler = ((SelectVehicleArrayCompletedEventHandler)(System.Delegate.Combine(this.selectVehicleArrayCompletedHandler, value)));
        }
        remove {
            this.selectVehicleArrayCompletedHandler = ((SelectVehicleArrayCompletedEventHandler)(System.Delegate.Remove(this.selectVehicleArrayCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field insertAmendVehicleCompletedHandler, for notices about vehicle inserts or
    /// amendments.
    /// </summary>
    public event InsertAmendVehicleCompletedEventHandler InsertAmendVehicleCompleted {
        add {
            this.insertAmendVehicleCompletedHandler = ((InsertAmendVehicleCompletedEventHandler)(System.Delegate.Combine(this.insertAmendVehicleCompletedHandler, value)));
        }
        remove {
            this.insertAmendVehicleCompletedHandler = ((InsertAmendVehicleCompletedEventHandler)(System.Delegate.Remove(this.insertAmendVehicleCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field insertAmendVehicle2CompletedHandler. It is separate from
    /// InsertAmendVehicleCompleted, so a subscriber to one event gets no notices for the other.
    /// </summary>
    public event InsertAmendVehicle2CompletedEventHandler InsertAmendVehicle2Completed {
        add {
            this.insertAmendVehicle2CompletedHandler = ((InsertAmendVehicle2CompletedEventHandler)(System.Delegate.Combine(this.insertAmendVehicle2CompletedHandler, value)));
        }
        remove {
            this.insertAmendVehicle2CompletedHandler = ((InsertAmendVehicle2CompletedEventHandler)(System.Delegate.Remove(this.insertAmendVehicle2CompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field insertAmendAgencyCompletedHandler, for notices about agency inserts or amendments.
    /// </summary>
    public event InsertAmendAgencyCompletedEventHandler InsertAmendAgencyCompleted {
        add {
            this.insertAmendAgencyCompletedHandler = ((InsertAmendAgencyCompletedEventHandler)(System.Delegate.Combine(this.insertAmendAgencyCompletedHandler, value)));
        }
        remove {
            this.insertAmendAgencyCompletedHandler = ((InsertAmendAgencyCompletedEventHandler)(System.Delegate.Remove(this.insertAmendAgencyCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectAgencyCompletedHandler.
    /// </summary>
    public event SelectAgencyCompletedEventHandler SelectAgencyCompleted {
        add {
            this.selectAgencyCompletedHandler = ((SelectAgencyCompletedEventHandler)(System.Delegate.Combine(this.selectAgencyCompletedHandler, value)));
        }
        remove {
            this.selectAgencyCompletedHandler = ((SelectAgencyCompletedEventHandler)(System.Delegate.Remove(this.selectAgencyCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectAgencyIdArrayCompletedHandler.
    /// </summary>
    public event SelectAgencyIdArrayCompletedEventHandler SelectAgencyIdArrayCompleted {
        add {
            this.selectAgencyIdArrayCompletedHandler = ((SelectAgencyIdArrayCompletedEventHandler)(System.Delegate.Combine(this.selectAgencyIdArrayCompletedHandler, value)));
        }
        remove {
            this.selectAgencyIdArrayCompletedHandler = ((SelectAgencyIdArrayCompletedEventHandler)(System.Delegate.Remove(this.selectAgencyIdArrayCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectAgencyArrayCompletedHandler.
    /// </summary>
    public event SelectAgencyArrayCompletedEventHandler SelectAgencyArrayCompleted {
        add {
            this.selectAgencyArrayCompletedHandler = ((SelectAgencyArrayCompletedEventHandler)(System.Delegate.Combine(this.selectAgencyArrayCompletedHandler, value)));
        }
        remove {
            this.selectAgencyArrayCompletedHandler = ((SelectAgencyArrayCompletedEventHandler)(System.Delegate.Remove(this.selectAgencyArrayCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectAgencyArrayCountCompletedHandler.
    /// </summary>
    public event SelectAgencyArrayCountCompletedEventHandler SelectAgencyArrayCountCompleted {
        add {
            this.selectAgencyArrayCountCompletedHandler = ((SelectAgencyArrayCountCompletedEventHandler)(System.Delegate.Combine(this.selectAgencyArrayCountCompletedHandler, value)));
        }
        remove {
            this.selectAgencyArrayCountCompletedHandler = ((SelectAgencyArrayCountCompletedEventHandler)(System.Delegate.Remove(this.selectAgencyArrayCountCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectSyncStatsCompletedHandler.
    /// </summary>
    public event SelectSyncStatsCompletedEventHandler SelectSyncStatsCompleted {
        add {
            this.selectSyncStatsCompletedHandler = ((SelectSyncStatsCompletedEventHandler)(System.Delegate.Combine(this.selectSyncStatsCompletedHandler, value)));
        }
        remove {
            this.selectSyncStatsCompletedHandler = ((SelectSyncStatsCompletedEventHandler)(System.Delegate.Remove(this.selectSyncStatsCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectStoryListCountCompletedHandler.
    /// </summary>
    public event SelectStoryListCountCompletedEventHandler SelectStoryListCountCompleted {
        add {
            this.selectStoryListCountCompletedHandler = ((SelectStoryListCountCompletedEventHandler)(System.Delegate.Combine(this.selectStoryListCountCompletedHandler, value)));
        }
        remove {
            this.selectStoryListCountCompletedHandler = ((SelectStoryListCountCompletedEventHandler)(System.Delegate.Remove(this.selectStoryListCountCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectStoryListCompletedHandler.
    /// </summary>
    public event SelectStoryListCompletedEventHandler SelectStoryListCompleted {
        add {
            this.selectStoryListCompletedHandler = ((SelectStoryListCompletedEventHandler)(System.Delegate.Combine(this.selectStoryListCompletedHandler, value)));
        }
        remove {
            this.selectStoryListCompletedHandler = ((SelectStoryListCompletedEventHandler)(System.Delegate.Remove(this.selectStoryListCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectStorySummaryListCompletedHandler.
    /// </summary>
    public event SelectStorySummaryListCompletedEventHandler SelectStorySummaryListCompleted {
        add {
            this.selectStorySummaryListCompletedHandler = ((SelectStorySummaryListCompletedEventHandler)(System.Delegate.Combine(this.selectStorySummaryListCompletedHandler, value)));
        }
        remove {
            this.selectStorySummaryListCompletedHandler = ((SelectStorySummaryListCompletedEventHandler)(System.Delegate.Remove(this.selectStorySummaryListCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectStorySummaryCompletedHandler.
    /// </summary>
    public event SelectStorySummaryCompletedEventHandler SelectStorySummaryCompleted {
        add {
            this.selectStorySummaryCompletedHandler = ((SelectStorySummaryCompletedEventHandler)(System.Delegate.Combine(this.selectStorySummaryCompletedHandler, value)));
        }
        remove {
            this.selectStorySummaryCompletedHandler = ((SelectStorySummaryCompletedEventHandler)(System.Delegate.Remove(this.selectStorySummaryCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectInfringementListCountCompletedHandler.
    /// </summary>
    public event SelectInfringementListCountCompletedEventHandler SelectInfringementListCountCompleted {
        add {
            this.selectInfringementListCountCompletedHandler = ((SelectInfringementListCountCompletedEventHandler)(System.Delegate.Combine(this.selectInfringementListCountCompletedHandler, value)));
        }
        remove {
            this.selectInfringementListCountCompletedHandler = ((SelectInfringementListCountCompletedEventHandler)(System.Delegate.Remove(this.selectInfringementListCountCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectInfringementListCountMlCompletedHandler. It is separate from
    /// SelectInfringementListCountCompleted.
    /// </summary>
    public event SelectInfringementListCountMlCompletedEventHandler SelectInfringementListCountMlCompleted {
        add {
            this.selectInfringementListCountMlCompletedHandler = ((SelectInfringementListCountMlCompletedEventHandler)(System.Delegate.Combine(this.selectInfringementListCountMlCompletedHandler, value)));
        }
        remove {
            this.selectInfringementListCountMlCompletedHandler = ((SelectInfringementListCountMlCompletedEventHandler)(System.Delegate.Remove(this.selectInfringementListCountMlCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectInfringementListCountMl07CompletedHandler. It is separate from the Ml variant above.
    /// </summary>
    public event SelectInfringementListCountMl07CompletedEventHandler SelectInfringementListCountMl07Completed {
        add {
            this.selectInfringementListCountMl07CompletedHandler = ((SelectInfringementListCountMl07CompletedEventHandler)(System.Delegate.Combine(this.selectInfringementListCountMl07CompletedHandler, value)));
        }
        remove {
            this.selectInfringementListCountMl07CompletedHandler = ((SelectInfringementListCountMl07CompletedEventHandler)(System.Delegate.Remove(this.selectInfringementListCountMl07CompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectInfringementListCountChartCompletedHandler.
    /// </summary>
    public event SelectInfringementListCountChartCompletedEventHandler SelectInfringementListCountChartCompleted {
        add {
            this.selectInfringementListCountChartCompletedHandler = ((SelectInfringementListCountChartCompletedEventHandler)(System.Delegate.Combine(this.selectInfringementListCountChartCompletedHandler, value)));
        }
        remove {
            this.selectInfringementListCountChartCompletedHandler = ((SelectInfringementListCountChartCompletedEventHandler)(System.Delegate.Remove(this.selectInfringementListCountChartCompletedHandler, value)));
        }
    }
    
    /// <summary>
    /// This follows the same pattern with field selectInfringementListCountChartMlCompletedHandler. Each event has a field of its own, so two
    /// events that share a field would fire each other's subscribers.
    /// </summary>
    public event SelectInfringementListCountChartMlCompletedEventHandler SelectInfringementListCountChartMlCompleted {
        add {
            this.selectInfringementListCountChartMlCompletedHandler = ((SelectInfringementListCountChartMlCompletedEventHandler)(System.Delegate.Combine(this.selectInfringementListCountChartMlCompletedHandler, value)));
        }
        remove {
            this.selectInfringementListCountChartMlCompletedHandler = ((SelectInfringementListCountChartMlCompletedEventHandler)(System.Delegate.Remove(this.selectInfringementListCountChartMlCompletedHandler, value)));
        }
    }
}
}
