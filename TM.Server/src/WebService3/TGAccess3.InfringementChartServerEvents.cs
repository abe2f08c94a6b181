/*
 * Exposes the completion events of a SOAP web-service client proxy, where each public event passes
 * subscribe and unsubscribe requests straight to a private delegate field of matching name instead
 * of letting the compiler create its own storage. Each accessor touches exactly one field and no
 * other event's field, so the fields are the only shared state. Code inside the class reports a
 * finished call by invoking the field. A handler only hears completions raised while it is
 * attached, since invoking a delegate calls just the handlers it holds at that moment.
 */
namespace TM.Server.WebService3 {
    using TM.Server.WebService4;
    
    
    public partial class TGAccess3 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Adding combines delegates, so adding the same handler twice makes it run twice per
        /// completion, while adding null leaves the field as it was.
        /// </summary>
        public event SelectInfringementListCompletedEventHandler SelectInfringementListCompleted {
            add {
                selectInfringementListCompletedHandler += value;
            }
            remove {
                // Removal drops only the last matching occurrence, so a handler added twice stays
                // subscribed once after one remove, and removing a handler that was never added
                // changes nothing.
                selectInfringementListCompletedHandler -= value;
            }
        }
        /// <summary>
        /// The Ml variant has its own field, so handlers on SelectInfringementListCompleted do not
        /// hear Ml completions, nor the reverse.
        /// </summary>
        public event SelectInfringementListMlCompletedEventHandler SelectInfringementListMlCompleted {
            add {
                selectInfringementListMlCompletedHandler += value;
            }
            remove {
                selectInfringementListMlCompletedHandler -= value;
            }
        }
        /// <summary>
        /// Ml07 is likewise kept apart, so a caller waiting on several list variants must attach to
        /// each event.
        /// </summary>
        public event SelectInfringementListMl07CompletedEventHandler SelectInfringementListMl07Completed {
            add {
                selectInfringementListMl07CompletedHandler += value;
            }
            remove {
                selectInfringementListMl07CompletedHandler -= value;
            }
        }
        /// <summary>
        /// Chart and non-chart list completions go to separate fields, so both events must be
        /// subscribed if both calls are used.
        /// </summary>
        public event SelectInfringementListChartCompletedEventHandler SelectInfringementListChartCompleted {
            add {
                selectInfringementListChartCompletedHandler += value;
            }
            remove {
                selectInfringementListChartCompletedHandler -= value;
            }
        }
        public event SelectInfringementListChartMlCompletedEventHandler SelectInfringementListChartMlCompleted {
            add {
                selectInfringementListChartMlCompletedHandler += value;
            }
            remove {
                selectInfringementListChartMlCompletedHandler -= value;
            }
        }
        /// <summary>
        /// Each event has its own delegate type, so a delegate instance made for one event cannot
        /// be added to another, even where a method group would fit both.
        /// </summary>
        public event DeleteChartDataCompletedEventHandler DeleteChartDataCompleted {
            add {
                deleteChartDataCompletedHandler += value;
            }
            remove {
                deleteChartDataCompletedHandler -= value;
            }
        }
        /// <summary>
        /// Deleting and moving chart data report through separate events, so a handler on one is
        /// never called for the other.
        /// </summary>
        public event MoveChartDataCompletedEventHandler MoveChartDataCompleted {
            add {
                moveChartDataCompletedHandler += value;
            }
            remove {
                moveChartDataCompletedHandler -= value;
            }
        }
        /// <summary>
        /// Selecting the chart image completes only here, apart from the flags and CF events that
        /// follow.
        /// </summary>
        public event SelectChartImageCompletedEventHandler SelectChartImageCompleted {
            add {
                selectChartImageCompletedHandler += value;
            }
            remove {
                selectChartImageCompletedHandler -= value;
            }
        }
        public event SelectChartFlagsCompletedEventHandler SelectChartFlagsCompleted {
            add {
                selectChartFlagsCompletedHandler += value;
            }
            remove {
                selectChartFlagsCompletedHandler -= value;
            }
        }
        /// <summary>
        /// Select and update each have their own event, so code that updates flags and then reads
        /// them back must subscribe to both events.
        /// </summary>
        public event UpdateChartFlagsCompletedEventHandler UpdateChartFlagsCompleted {
            add {
                updateChartFlagsCompletedHandler += value;
            }
            remove {
                updateChartFlagsCompletedHandler -= value;
            }
        }
        public event SelectChartCFCompletedEventHandler SelectChartCFCompleted {
            add {
                selectChartCFCompletedHandler += value;
            }
            remove {
                selectChartCFCompletedHandler -= value;
            }
        }
        /// <summary>
        /// Same split as the flags pair: the update completes here and the select completes on
        /// SelectChartCFCompleted.
        /// </summary>
        public event UpdateChartCFCompletedEventHandler UpdateChartCFCompleted {
            add {
                updateChartCFCompletedHandler += value;
            }
            remove {
                updateChartCFCompletedHandler -= value;
            }
        }
        /// <summary>
        /// Removal matches on the delegate's target and method, so unsubscribing a lambda works
        /// only with the same stored delegate instance, since a second identical lambda is a
        /// different delegate.
        /// </summary>
        public event ChangeCardNoCompletedEventHandler ChangeCardNoCompleted {
            add {
                changeCardNoCompletedHandler += value;
            }
            remove {
                changeCardNoCompletedHandler -= value;
            }
        }
        public event SelectChartActivitiesCompletedEventHandler SelectChartActivitiesCompleted {
            add {
                selectChartActivitiesCompletedHandler += value;
            }
            remove {
                selectChartActivitiesCompletedHandler -= value;
            }
        }
        /// <summary>
        /// The Drv and RangeDrv checks use separate fields, so subscribers to one are not told of
        /// the other.
        /// </summary>
        public event IsActivityDataDrvCompletedEventHandler IsActivityDataDrvCompleted {
            add {
                isActivityDataDrvCompletedHandler += value;
            }
            remove {
                isActivityDataDrvCompletedHandler -= value;
            }
        }
        public event IsActivityDataRangeDrvCompletedEventHandler IsActivityDataRangeDrvCompleted {
            add {
                isActivityDataRangeDrvCompletedHandler += value;
            }
            remove {
                isActivityDataRangeDrvCompletedHandler -= value;
            }
        }
        /// <summary>
        /// The Veh checks mirror the Drv pair with fields of their own.
        /// </summary>
        public event IsActivityDataVehCompletedEventHandler IsActivityDataVehCompleted {
            add {
                isActivityDataVehCompletedHandler += value;
            }
            remove {
                isActivityDataVehCompletedHandler -= value;
            }
        }
        /// <summary>
        /// Keep each event paired with its current
        /// field, since swapping two fields would send completions to the wrong subscribers without
        /// any compile error.
        /// </summary>
        public event IsActivityDataRangeVehCompletedEventHandler IsActivityDataRangeVehCompleted {
            add {
                isActivityDataRangeVehCompletedHandler += value;
            }
            remove {
                isActivityDataRangeVehCompletedHandler -= value;
            }
        }
        /// <summary>
        /// Inserting activities and inserting all report separately, so a caller using both must
        /// attach to each.
        /// </summary>
        public event InsertChartActivitiesCompletedEventHandler InsertChartActivitiesCompleted {
            add {
                insertChartActivitiesCompletedHandler += value;
            }
            remove {
                insertChartActivitiesCompletedHandler -= value;
            }
        }
        public event InsertChartAllCompletedEventHandler InsertChartAllCompleted {
            add {
                insertChartAllCompletedHandler += value;
            }
            remove {
                insertChartAllCompletedHandler -= value;
            }
        }
        /// <summary>
        /// The same pairing rule applies.
        /// </summary>
        public event GetServerStatusCompletedEventHandler GetServerStatusCompleted {
            add {
                getServerStatusCompletedHandler += value;
            }
            remove {
                getServerStatusCompletedHandler -= value;
            }
        }
        /// <summary>
        /// After the last handler is removed the field is null again, so code raising this
        /// completion must test for null before invoking it.
        /// </summary>
        public event AddClientExceptionsCompletedEventHandler AddClientExceptionsCompleted {
            add {
                addClientExceptionsCompletedHandler += value;
            }
            remove {
                addClientExceptionsCompletedHandler -= value;
            }
        }
        /// <summary>
        /// Handlers here run only for this check's completion and not for GetServerStatusCompleted,
        /// despite the similar purpose.
        /// </summary>
        public event IsAcceptingDataCompletedEventHandler IsAcceptingDataCompleted {
            add {
                isAcceptingDataCompletedHandler += value;
            }
            remove {
                isAcceptingDataCompletedHandler -= value;
            }
        }
        /// <summary>
        /// The list and count queries below each complete on their own event, so a caller issuing
        /// both must attach handlers to both.
        /// </summary>
        public event SelectMicroliseUnknownListCompletedEventHandler SelectMicroliseUnknownListCompleted {
            add {
                selectMicroliseUnknownListCompletedHandler += value;
            }
            remove {
                selectMicroliseUnknownListCompletedHandler -= value;
            }
        }
        public event SelectMicroliseUnknownCountCompletedEventHandler SelectMicroliseUnknownCountCompleted {
            add {
                selectMicroliseUnknownCountCompletedHandler += value;
            }
            remove {
                selectMicroliseUnknownCountCompletedHandler -= value;
            }
        }
        public event SelectMicroliseImageCompletedEventHandler SelectMicroliseImageCompleted {
            add {
                selectMicroliseImageCompletedHandler += value;
            }
            remove {
                selectMicroliseImageCompletedHandler -= value;
            }
        }
        /// <summary>
        /// The image select and the set-complete call are paired with separate fields, so a handler
        /// on SelectMicroliseImageCompleted is never called when this call finishes.
        /// </summary>
        public event SetMicroliseImageCompleteCompletedEventHandler SetMicroliseImageCompleteCompleted {
            add {
                setMicroliseImageCompleteCompletedHandler += value;
            }
            remove {
                setMicroliseImageCompleteCompletedHandler -= value;
            }
        }
        /// <summary>
        /// This accessor follows the same pattern as the rest: one field, plain combine and remove.
        /// </summary>
        public event GetLatestTMClientVersionCompletedEventHandler GetLatestTMClientVersionCompleted {
            add {
                getLatestTMClientVersionCompletedHandler += value;
            }
            remove {
                getLatestTMClientVersionCompletedHandler -= value;
            }
        }
    }
}
