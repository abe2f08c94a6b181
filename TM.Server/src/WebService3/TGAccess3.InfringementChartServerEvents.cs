namespace TM.Server.WebService3 {
    using TM.Server.WebService4;
    
    
    public partial class TGAccess3 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Each completion event stores its handlers in a delegate field declared elsewhere in this
        /// partial class; each accessor combines or removes handlers on that field alone. Other
        /// events never see them.
        /// </summary>
        public event SelectInfringementListCompletedEventHandler SelectInfringementListCompleted {
            add {
                // Adding a handler twice means it runs twice per completion. Remove takes off only
                // the last matching copy.
                nw += value;
            }
            remove {
                // Removing a handler that was never added leaves the field unchanged and throws
                // nothing. Removing the last handler sets the field back to null, so any code that
                // raises this event must check for null first.
                nw -= value;
            }
        }
        /// <summary>
        /// This event is separate from SelectInfringementListCompleted, so a handler subscribed to
        /// one is not called when the other operation completes.
        /// </summary>
        public event SelectInfringementListMlCompletedEventHandler SelectInfringementListMlCompleted {
            add {
                nx += value;
            }
            remove {
                nx -= value;
            }
        }
        /// <summary>
        /// The add and remove accessors do no locking. Handlers subscribed or unsubscribed from
        /// several threads while requests are running can be lost, unlike a field-like event, whose
        /// generated accessors are made thread-safe.
        /// </summary>
        public event SelectInfringementListMl07CompletedEventHandler SelectInfringementListMl07Completed {
            add {
                ny += value;
            }
            remove {
                ny -= value;
            }
        }
        public event SelectInfringementListChartCompletedEventHandler SelectInfringementListChartCompleted {
            add {
                nz += value;
            }
            remove {
                nz -= value;
            }
        }
        public event SelectInfringementListChartMlCompletedEventHandler SelectInfringementListChartMlCompleted {
            add {
                oa += value;
            }
            remove {
                oa -= value;
            }
        }
        public event DeleteChartDataCompletedEventHandler DeleteChartDataCompleted {
            add {
                ob += value;
            }
            remove {
                ob -= value;
            }
        }
        public event MoveChartDataCompletedEventHandler MoveChartDataCompleted {
            add {
                oc += value;
            }
            remove {
                oc -= value;
            }
        }
        public event SelectChartImageCompletedEventHandler SelectChartImageCompleted {
            add {
                od += value;
            }
            remove {
                od -= value;
            }
        }
        public event SelectChartFlagsCompletedEventHandler SelectChartFlagsCompleted {
            add {
                oe += value;
            }
            remove {
                oe -= value;
            }
        }
        public event UpdateChartFlagsCompletedEventHandler UpdateChartFlagsCompleted {
            add {
                of += value;
            }
            remove {
                of -= value;
            }
        }
        public event SelectChartCFCompletedEventHandler SelectChartCFCompleted {
            add {
                og += value;
            }
            remove {
                og -= value;
            }
        }
        public event UpdateChartCFCompletedEventHandler UpdateChartCFCompleted {
            add {
                oh += value;
            }
            remove {
                oh -= value;
            }
        }
        public event ChangeCardNoCompletedEventHandler ChangeCardNoCompleted {
            add {
                oi += value;
            }
            remove {
                oi -= value;
            }
        }
        public event SelectChartActivitiesCompletedEventHandler SelectChartActivitiesCompleted {
            add {
                oj += value;
            }
            remove {
                oj -= value;
            }
        }
        public event IsActivityDataDrvCompletedEventHandler IsActivityDataDrvCompleted {
            add {
                ok += value;
            }
            remove {
                ok -= value;
            }
        }
        public event IsActivityDataRangeDrvCompletedEventHandler IsActivityDataRangeDrvCompleted {
            add {
                ol += value;
            }
            remove {
                ol -= value;
            }
        }
        public event IsActivityDataVehCompletedEventHandler IsActivityDataVehCompleted {
            add {
                om += value;
            }
            remove {
                om -= value;
            }
        }
        /// <summary>
        /// The backing field name skips from om to oo. Keep each event paired with its current
        /// field, since swapping two fields would send completions to the wrong subscribers without
        /// any compile error.
        /// </summary>
        public event IsActivityDataRangeVehCompletedEventHandler IsActivityDataRangeVehCompleted {
            add {
                oo += value;
            }
            remove {
                oo -= value;
            }
        }
        public event InsertChartActivitiesCompletedEventHandler InsertChartActivitiesCompleted {
            add {
                op += value;
            }
            remove {
                op -= value;
            }
        }
        public event InsertChartAllCompletedEventHandler InsertChartAllCompleted {
            add {
                oq += value;
            }
            remove {
                oq -= value;
            }
        }
        /// <summary>
        /// The field names skip from oq to os in the same way, and the same pairing rule applies.
        /// </summary>
        public event GetServerStatusCompletedEventHandler GetServerStatusCompleted {
            add {
                os += value;
            }
            remove {
                os -= value;
            }
        }
        public event AddClientExceptionsCompletedEventHandler AddClientExceptionsCompleted {
            add {
                ot += value;
            }
            remove {
                ot -= value;
            }
        }
        public event IsAcceptingDataCompletedEventHandler IsAcceptingDataCompleted {
            add {
                ou += value;
            }
            remove {
                ou -= value;
            }
        }
        public event SelectMicroliseUnknownListCompletedEventHandler SelectMicroliseUnknownListCompleted {
            add {
                ov += value;
            }
            remove {
                ov -= value;
            }
        }
        public event SelectMicroliseUnknownCountCompletedEventHandler SelectMicroliseUnknownCountCompleted {
            add {
                ow += value;
            }
            remove {
                ow -= value;
            }
        }
        public event SelectMicroliseImageCompletedEventHandler SelectMicroliseImageCompleted {
            add {
                ox += value;
            }
            remove {
                ox -= value;
            }
        }
        public event SetMicroliseImageCompleteCompletedEventHandler SetMicroliseImageCompleteCompleted {
            add {
                oy += value;
            }
            remove {
                oy -= value;
            }
        }
        /// <summary>
        /// This event follows the same pattern as the ones above. A new completion event needs its
        /// own backing field and both accessors, or its handlers would be delivered together with
        /// another operation's handlers.
        /// </summary>
        public event GetLatestTMClientVersionCompletedEventHandler GetLatestTMClientVersionCompleted {
            add {
                oz += value;
            }
            remove {
                oz -= value;
            }
        }
    }
}
