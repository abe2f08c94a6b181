using System;
using System.Diagnostics;
using System.Threading;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace TM.Server.WebService3 {
	using TM.Server.WebService4;
	[GeneratedCode("wsdl", "4.0.30319.1"), DebuggerStepThrough, WebServiceBinding(Namespace = "http://tempuri.org/", Name = "TGAccess_3Soap"), XmlInclude(typeof(ValueType))]
	public partial class TGAccess3 : SoapHttpClientProtocol {
		private SendOrPostCallback RegisterLoginOperationCompleted;
		private SendOrPostCallback RegisterLogin3OperationCompleted;
		private SendOrPostCallback RegisterLogin2OperationCompleted;
		private SendOrPostCallback SessionGNDNOperationCompleted;
		private SendOrPostCallback InsertAmendCardDriverOperationCompleted;
		private SendOrPostCallback SelectCardCompOperationCompleted;
		private SendOrPostCallback InsertVUTGMOperationCompleted;
		private SendOrPostCallback InsertVUImageOperationCompleted;
		private SendOrPostCallback InsertCardTGMOperationCompleted;
		private SendOrPostCallback InsertCardImageOperationCompleted;
		private SendOrPostCallback InsertEmployMapOperationCompleted;
		private SendOrPostCallback SelectEmployMapOperationCompleted;
		private SendOrPostCallback SelectCardImageOperationCompleted;
		private SendOrPostCallback SelectCardCompArrayCountOperationCompleted;
		private SendOrPostCallback SelectCardCompArrayOperationCompleted;
		private SendOrPostCallback SelectCardCompListOperationCompleted;
		private SendOrPostCallback SelectCardIssueArrayCountOperationCompleted;
		private SendOrPostCallback SelectCardIssueArrayOperationCompleted;
		private SendOrPostCallback SelectCardIssueIdListOperationCompleted;
		private SendOrPostCallback SelectCardIssueOperationCompleted;
		private SendOrPostCallback SelectCardArrayCountOperationCompleted;
		private SendOrPostCallback SelectCardArrayOperationCompleted;
		private SendOrPostCallback SelectVehicleArrayCountOperationCompleted;
		private SendOrPostCallback SelectVehicleOperationCompleted;
		private SendOrPostCallback SelectVehicleCodeArrayOperationCompleted;
		private SendOrPostCallback SelectVehicleArrayOperationCompleted;
		private SendOrPostCallback InsertAmendVehicleOperationCompleted;
		private SendOrPostCallback InsertAmendVehicle2OperationCompleted;
		private SendOrPostCallback InsertAmendAgencyOperationCompleted;
		private SendOrPostCallback SelectAgencyOperationCompleted;
		private SendOrPostCallback SelectAgencyIdArrayOperationCompleted;
		private SendOrPostCallback SelectAgencyArrayOperationCompleted;
		private SendOrPostCallback SelectAgencyArrayCountOperationCompleted;
		private SendOrPostCallback SelectSyncStatsOperationCompleted;
		private SendOrPostCallback SelectStoryListCountOperationCompleted;
		private SendOrPostCallback SelectStoryListOperationCompleted;
		private SendOrPostCallback SelectStorySummaryListOperationCompleted;
		private SendOrPostCallback SelectStorySummaryOperationCompleted;
		private SendOrPostCallback SelectInfringementListCountOperationCompleted;
		private SendOrPostCallback SelectInfringementListCountMlOperationCompleted;
		private SendOrPostCallback SelectInfringementListCountMl07OperationCompleted;
		private SendOrPostCallback SelectInfringementListCountChartOperationCompleted;
		private SendOrPostCallback SelectInfringementListCountChartMlOperationCompleted;
		private SendOrPostCallback SelectInfringementListOperationCompleted;
		private SendOrPostCallback SelectInfringementListMlOperationCompleted;
		private SendOrPostCallback SelectInfringementListMl07OperationCompleted;
		private SendOrPostCallback SelectInfringementListChartOperationCompleted;
		private SendOrPostCallback SelectInfringementListChartMlOperationCompleted;
		private SendOrPostCallback DeleteChartDataOperationCompleted;
		private SendOrPostCallback MoveChartDataOperationCompleted;
		private SendOrPostCallback SelectChartImageOperationCompleted;
		private SendOrPostCallback SelectChartFlagsOperationCompleted;
		private SendOrPostCallback UpdateChartFlagsOperationCompleted;
		private SendOrPostCallback SelectChartCFOperationCompleted;
		private SendOrPostCallback UpdateChartCFOperationCompleted;
		private SendOrPostCallback ChangeCardNoOperationCompleted;
		private SendOrPostCallback SelectChartActivitiesOperationCompleted;
		private SendOrPostCallback IsActivityDataDrvOperationCompleted;
		private SendOrPostCallback IsActivityDataRangeDrvOperationCompleted;
		private SendOrPostCallback IsActivityDataVehOperationCompleted;
		private SendOrPostCallback IsActivityDataRangeVehOperationCompleted;
		private SendOrPostCallback InsertChartActivitiesOperationCompleted;
		private SendOrPostCallback InsertChartAllOperationCompleted;
		private SendOrPostCallback GetServerStatusOperationCompleted;
		private SendOrPostCallback AddClientExceptionsOperationCompleted;
		private SendOrPostCallback IsAcceptingDataOperationCompleted;
		private SendOrPostCallback SelectMicroliseUnknownListOperationCompleted;
		private SendOrPostCallback SelectMicroliseUnknownCountOperationCompleted;
		private SendOrPostCallback SelectMicroliseImageOperationCompleted;
		private SendOrPostCallback SetMicroliseImageCompleteOperationCompleted;
		private SendOrPostCallback GetLatestTMClientVersionOperationCompleted;
		private SendOrPostCallback GetMinimumTMClientVersionOperationCompleted;
		private SendOrPostCallback GetRequiredTMClientVersionOperationCompleted;
		private SendOrPostCallback UpdateWorkerOutOfOfficeOperationCompleted;
		private SendOrPostCallback SelectMembersLatestStoryCountOperationCompleted;
		private SendOrPostCallback SelectMembersLatestStoryListOperationCompleted;
		private SendOrPostCallback InsertWtdTimeOperationCompleted;
		private SendOrPostCallback InsertAmendTGLeaveOperationCompleted;
		private SendOrPostCallback RemoveTGLeaveOperationCompleted;
		private SendOrPostCallback SelectTGLeaveListOperationCompleted;
		private SendOrPostCallback InsertAmendTGCommentOperationCompleted;
		private SendOrPostCallback RemoveTGCommentOperationCompleted;
		private SendOrPostCallback SelectTGCommentListOperationCompleted;
		private SendOrPostCallback SelectTGWorkerSummaryOperationCompleted;
		private SendOrPostCallback testWorkingOperationCompleted;

		private RegisterLoginCompletedEventHandler registerLoginCompletedHandler;
		private RegisterLogin3CompletedEventHandler registerLogin3CompletedHandler;
		private RegisterLogin2CompletedEventHandler registerLogin2CompletedHandler;
		private SessionGNDNCompletedEventHandler sessionGNDNCompletedHandler;
		private InsertAmendCardDriverCompletedEventHandler insertAmendCardDriverCompletedHandler;
		private SelectCardCompCompletedEventHandler selectCardCompCompletedHandler;
		private InsertVUTGMCompletedEventHandler insertVUTGMCompletedHandler;
		private InsertVUImageCompletedEventHandler insertVUImageCompletedHandler;
		private InsertCardTGMCompletedEventHandler insertCardTGMCompletedHandler;
		private InsertCardImageCompletedEventHandler insertCardImageCompletedHandler;
		private InsertEmployMapCompletedEventHandler insertEmployMapCompletedHandler;
		private SelectEmployMapCompletedEventHandler selectEmployMapCompletedHandler;
		private SelectCardImageCompletedEventHandler selectCardImageCompletedHandler;
		private SelectCardCompArrayCountCompletedEventHandler selectCardCompArrayCountCompletedHandler;
		private SelectCardCompArrayCompletedEventHandler selectCardCompArrayCompletedHandler;
		private SelectCardCompListCompletedEventHandler selectCardCompListCompletedHandler;
		private SelectCardIssueArrayCountCompletedEventHandler selectCardIssueArrayCountCompletedHandler;
		private SelectCardIssueArrayCompletedEventHandler selectCardIssueArrayCompletedHandler;
		private SelectCardIssueIdListCompletedEventHandler selectCardIssueIdListCompletedHandler;
		private SelectCardIssueCompletedEventHandler selectCardIssueCompletedHandler;
		private SelectCardArrayCountCompletedEventHandler selectCardArrayCountCompletedHandler;
		private SelectCardArrayCompletedEventHandler selectCardArrayCompletedHandler;
		private SelectVehicleArrayCountCompletedEventHandler selectVehicleArrayCountCompletedHandler;
		private SelectVehicleCompletedEventHandler selectVehicleCompletedHandler;
		private SelectVehicleCodeArrayCompletedEventHandler selectVehicleCodeArrayCompletedHandler;
		private SelectVehicleArrayCompletedEventHandler selectVehicleArrayCompletedHandler;
		private InsertAmendVehicleCompletedEventHandler insertAmendVehicleCompletedHandler;
		private InsertAmendVehicle2CompletedEventHandler insertAmendVehicle2CompletedHandler;
		private InsertAmendAgencyCompletedEventHandler insertAmendAgencyCompletedHandler;
		private SelectAgencyCompletedEventHandler selectAgencyCompletedHandler;
		private SelectAgencyIdArrayCompletedEventHandler selectAgencyIdArrayCompletedHandler;
		private SelectAgencyArrayCompletedEventHandler selectAgencyArrayCompletedHandler;
		private SelectAgencyArrayCountCompletedEventHandler selectAgencyArrayCountCompletedHandler;
		private SelectSyncStatsCompletedEventHandler selectSyncStatsCompletedHandler;
		private SelectStoryListCountCompletedEventHandler selectStoryListCountCompletedHandler;
		private SelectStoryListCompletedEventHandler selectStoryListCompletedHandler;
		private SelectStorySummaryListCompletedEventHandler selectStorySummaryListCompletedHandler;
		private SelectStorySummaryCompletedEventHandler selectStorySummaryCompletedHandler;
		private SelectInfringementListCountCompletedEventHandler selectInfringementListCountCompletedHandler;
		private SelectInfringementListCountMlCompletedEventHandler selectInfringementListCountMlCompletedHandler;
		private SelectInfringementListCountMl07CompletedEventHandler selectInfringementListCountMl07CompletedHandler;
		private SelectInfringementListCountChartCompletedEventHandler selectInfringementListCountChartCompletedHandler;
		private SelectInfringementListCountChartMlCompletedEventHandler selectInfringementListCountChartMlCompletedHandler;
		private SelectInfringementListCompletedEventHandler selectInfringementListCompletedHandler;
		private SelectInfringementListMlCompletedEventHandler selectInfringementListMlCompletedHandler;
		private SelectInfringementListMl07CompletedEventHandler selectInfringementListMl07CompletedHandler;
		private SelectInfringementListChartCompletedEventHandler selectInfringementListChartCompletedHandler;
		private SelectInfringementListChartMlCompletedEventHandler selectInfringementListChartMlCompletedHandler;
		private DeleteChartDataCompletedEventHandler deleteChartDataCompletedHandler;
		private MoveChartDataCompletedEventHandler moveChartDataCompletedHandler;
		private SelectChartImageCompletedEventHandler selectChartImageCompletedHandler;
		private SelectChartFlagsCompletedEventHandler selectChartFlagsCompletedHandler;
		private UpdateChartFlagsCompletedEventHandler updateChartFlagsCompletedHandler;
		private SelectChartCFCompletedEventHandler selectChartCFCompletedHandler;
		private UpdateChartCFCompletedEventHandler updateChartCFCompletedHandler;
		private ChangeCardNoCompletedEventHandler changeCardNoCompletedHandler;
		private SelectChartActivitiesCompletedEventHandler selectChartActivitiesCompletedHandler;
		private IsActivityDataDrvCompletedEventHandler isActivityDataDrvCompletedHandler;
		private IsActivityDataRangeDrvCompletedEventHandler isActivityDataRangeDrvCompletedHandler;
		private IsActivityDataVehCompletedEventHandler isActivityDataVehCompletedHandler;
		private IsActivityDataRangeVehCompletedEventHandler isActivityDataRangeVehCompletedHandler;
		private InsertChartActivitiesCompletedEventHandler insertChartActivitiesCompletedHandler;
		private InsertChartAllCompletedEventHandler insertChartAllCompletedHandler;
		private GetServerStatusCompletedEventHandler getServerStatusCompletedHandler;
		private AddClientExceptionsCompletedEventHandler addClientExceptionsCompletedHandler;
		private IsAcceptingDataCompletedEventHandler isAcceptingDataCompletedHandler;
		private SelectMicroliseUnknownListCompletedEventHandler selectMicroliseUnknownListCompletedHandler;
		private SelectMicroliseUnknownCountCompletedEventHandler selectMicroliseUnknownCountCompletedHandler;
		private SelectMicroliseImageCompletedEventHandler selectMicroliseImageCompletedHandler;
		private SetMicroliseImageCompleteCompletedEventHandler setMicroliseImageCompleteCompletedHandler;
		private GetLatestTMClientVersionCompletedEventHandler getLatestTMClientVersionCompletedHandler;
		private GetMinimumTMClientVersionCompletedEventHandler getMinimumTMClientVersionCompletedHandler;
		private GetRequiredTMClientVersionCompletedEventHandler getRequiredTMClientVersionCompletedHandler;
		private UpdateWorkerOutOfOfficeCompletedEventHandler updateWorkerOutOfOfficeCompletedHandler;
		private SelectMembersLatestStoryCountCompletedEventHandler selectMembersLatestStoryCountCompletedHandler;
		private SelectMembersLatestStoryListCompletedEventHandler selectMembersLatestStoryListCompletedHandler;
		private InsertWtdTimeCompletedEventHandler insertWtdTimeCompletedHandler;
		private InsertAmendTGLeaveCompletedEventHandler insertAmendTGLeaveCompletedHandler;
		private RemoveTGLeaveCompletedEventHandler removeTGLeaveCompletedHandler;
		private SelectTGLeaveListCompletedEventHandler selectTGLeaveListCompletedHandler;
		private InsertAmendTGCommentCompletedEventHandler insertAmendTGCommentCompletedHandler;
		private RemoveTGCommentCompletedEventHandler removeTGCommentCompletedHandler;
		private SelectTGCommentListCompletedEventHandler selectTGCommentListCompletedHandler;
		private SelectTGWorkerSummaryCompletedEventHandler selectTGWorkerSummaryCompletedHandler;
		private testWorkingCompletedEventHandler testWorkingCompletedHandler;

		public TGAccess3() {
			base.Url= WebServerInfo.TgAccess3Url;
			base.Proxy= TM.Settings.TMProxy.Proxy;
			base.Timeout= TM.Settings.TMProxy.IctWebServiceTimeOut;
			if(TM.Settings.TMProxy.IctProxyNTLM) {
				base.UseDefaultCredentials= true;
				UnsafeAuthenticatedConnectionSharing= true;
			}
		}

		protected override System.Net.WebRequest GetWebRequest(Uri uri) {
			System.Net.HttpWebRequest httpWebRequest=(System.Net.HttpWebRequest)base.GetWebRequest(uri);
			if(TM.Settings.TMProxy.IctForceKeepAlive10) {
				httpWebRequest.KeepAlive= false;
				httpWebRequest.ProtocolVersion= System.Net.HttpVersion.Version10;
			}
			if(TM.Settings.TMProxy.IctCompression) {
				httpWebRequest.Headers.Add("Accept-Encoding", "gzip");
				return new HttpWebRequestCompressed(httpWebRequest);
			}
			return (System.Net.WebRequest)httpWebRequest;
		}

		protected override System.Net.WebResponse GetWebResponse(System.Net.WebRequest request) {
			System.Net.WebResponse webResponse=base.GetWebResponse(request);
			try {
				Console.WriteLine("content length request "+request.ContentLength);
				Console.WriteLine("content length response "+webResponse.ContentLength);
			} catch {}
			return webResponse;
		}

		public event RegisterLoginCompletedEventHandler RegisterLoginCompleted {
			add {
				RegisterLoginCompletedEventHandler registerLoginCompletedEventHandler=registerLoginCompletedHandler;
				RegisterLoginCompletedEventHandler registerLoginCompletedEventHandler2;
				do {
					registerLoginCompletedEventHandler2=registerLoginCompletedEventHandler;
					RegisterLoginCompletedEventHandler value2=(RegisterLoginCompletedEventHandler)Delegate.Combine(registerLoginCompletedEventHandler2, value);
					registerLoginCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref registerLoginCompletedHandler, value2, registerLoginCompletedEventHandler2);
				} while(registerLoginCompletedEventHandler!=registerLoginCompletedEventHandler2);
			}
			remove {
				RegisterLoginCompletedEventHandler registerLoginCompletedEventHandler=registerLoginCompletedHandler;
				RegisterLoginCompletedEventHandler registerLoginCompletedEventHandler2;
				do {
					registerLoginCompletedEventHandler2=registerLoginCompletedEventHandler;
					RegisterLoginCompletedEventHandler value2=(RegisterLoginCompletedEventHandler)Delegate.Remove(registerLoginCompletedEventHandler2, value);
					registerLoginCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref registerLoginCompletedHandler, value2, registerLoginCompletedEventHandler2);
				} while(registerLoginCompletedEventHandler!=registerLoginCompletedEventHandler2);
			}
		}

		public event RegisterLogin3CompletedEventHandler RegisterLogin3Completed {
			add {
				RegisterLogin3CompletedEventHandler registerLogin3CompletedEventHandler=registerLogin3CompletedHandler;
				RegisterLogin3CompletedEventHandler registerLogin3CompletedEventHandler2;
				do {
					registerLogin3CompletedEventHandler2=registerLogin3CompletedEventHandler;
					RegisterLogin3CompletedEventHandler value2=(RegisterLogin3CompletedEventHandler)Delegate.Combine(registerLogin3CompletedEventHandler2, value);
					registerLogin3CompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref registerLogin3CompletedHandler, value2, registerLogin3CompletedEventHandler2);
				} while(registerLogin3CompletedEventHandler!=registerLogin3CompletedEventHandler2);
			}
			remove {
				RegisterLogin3CompletedEventHandler registerLogin3CompletedEventHandler=registerLogin3CompletedHandler;
				RegisterLogin3CompletedEventHandler registerLogin3CompletedEventHandler2;
				do {
					registerLogin3CompletedEventHandler2=registerLogin3CompletedEventHandler;
					RegisterLogin3CompletedEventHandler value2=(RegisterLogin3CompletedEventHandler)Delegate.Remove(registerLogin3CompletedEventHandler2, value);
					registerLogin3CompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref registerLogin3CompletedHandler, value2, registerLogin3CompletedEventHandler2);
				} while(registerLogin3CompletedEventHandler!=registerLogin3CompletedEventHandler2);
			}
		}

		public event RegisterLogin2CompletedEventHandler RegisterLogin2Completed {
			add {
				RegisterLogin2CompletedEventHandler registerLogin2CompletedEventHandler=registerLogin2CompletedHandler;
				RegisterLogin2CompletedEventHandler registerLogin2CompletedEventHandler2;
				do {
					registerLogin2CompletedEventHandler2=registerLogin2CompletedEventHandler;
					RegisterLogin2CompletedEventHandler value2=(RegisterLogin2CompletedEventHandler)Delegate.Combine(registerLogin2CompletedEventHandler2, value);
					registerLogin2CompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref registerLogin2CompletedHandler, value2, registerLogin2CompletedEventHandler2);
				} while(registerLogin2CompletedEventHandler!=registerLogin2CompletedEventHandler2);
			}
			remove {
				RegisterLogin2CompletedEventHandler registerLogin2CompletedEventHandler=registerLogin2CompletedHandler;
				RegisterLogin2CompletedEventHandler registerLogin2CompletedEventHandler2;
				do {
					registerLogin2CompletedEventHandler2=registerLogin2CompletedEventHandler;
					RegisterLogin2CompletedEventHandler value2=(RegisterLogin2CompletedEventHandler)Delegate.Remove(registerLogin2CompletedEventHandler2, value);
					registerLogin2CompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref registerLogin2CompletedHandler, value2, registerLogin2CompletedEventHandler2);
				} while(registerLogin2CompletedEventHandler!=registerLogin2CompletedEventHandler2);
			}
		}

		public event SessionGNDNCompletedEventHandler SessionGNDNCompleted {
			add {
				SessionGNDNCompletedEventHandler sessionGNDNCompletedEventHandler=sessionGNDNCompletedHandler;
				SessionGNDNCompletedEventHandler sessionGNDNCompletedEventHandler2;
				do {
					sessionGNDNCompletedEventHandler2=sessionGNDNCompletedEventHandler;
					SessionGNDNCompletedEventHandler value2=(SessionGNDNCompletedEventHandler)Delegate.Combine(sessionGNDNCompletedEventHandler2, value);
					sessionGNDNCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref sessionGNDNCompletedHandler, value2, sessionGNDNCompletedEventHandler2);
				} while(sessionGNDNCompletedEventHandler!=sessionGNDNCompletedEventHandler2);
			}
			remove {
				SessionGNDNCompletedEventHandler sessionGNDNCompletedEventHandler=sessionGNDNCompletedHandler;
				SessionGNDNCompletedEventHandler sessionGNDNCompletedEventHandler2;
				do {
					sessionGNDNCompletedEventHandler2=sessionGNDNCompletedEventHandler;
					SessionGNDNCompletedEventHandler value2=(SessionGNDNCompletedEventHandler)Delegate.Remove(sessionGNDNCompletedEventHandler2, value);
					sessionGNDNCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref sessionGNDNCompletedHandler, value2, sessionGNDNCompletedEventHandler2);
				} while(sessionGNDNCompletedEventHandler!=sessionGNDNCompletedEventHandler2);
			}
		}

		public event InsertAmendCardDriverCompletedEventHandler InsertAmendCardDriverCompleted {
			add {
				InsertAmendCardDriverCompletedEventHandler insertAmendCardDriverCompletedEventHandler=insertAmendCardDriverCompletedHandler;
				InsertAmendCardDriverCompletedEventHandler insertAmendCardDriverCompletedEventHandler2;
				do {
					insertAmendCardDriverCompletedEventHandler2=insertAmendCardDriverCompletedEventHandler;
					InsertAmendCardDriverCompletedEventHandler value2=(InsertAmendCardDriverCompletedEventHandler)Delegate.Combine(insertAmendCardDriverCompletedEventHandler2, value);
					insertAmendCardDriverCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref insertAmendCardDriverCompletedHandler, value2, insertAmendCardDriverCompletedEventHandler2);
				} while(insertAmendCardDriverCompletedEventHandler!=insertAmendCardDriverCompletedEventHandler2);
			}
			remove {
				InsertAmendCardDriverCompletedEventHandler insertAmendCardDriverCompletedEventHandler=insertAmendCardDriverCompletedHandler;
				InsertAmendCardDriverCompletedEventHandler insertAmendCardDriverCompletedEventHandler2;
				do {
					insertAmendCardDriverCompletedEventHandler2=insertAmendCardDriverCompletedEventHandler;
					InsertAmendCardDriverCompletedEventHandler value2=(InsertAmendCardDriverCompletedEventHandler)Delegate.Remove(insertAmendCardDriverCompletedEventHandler2, value);
					insertAmendCardDriverCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref insertAmendCardDriverCompletedHandler, value2, insertAmendCardDriverCompletedEventHandler2);
				} while(insertAmendCardDriverCompletedEventHandler!=insertAmendCardDriverCompletedEventHandler2);
			}
		}

		public event SelectCardCompCompletedEventHandler SelectCardCompCompleted {
			add {
				SelectCardCompCompletedEventHandler selectCardCompCompletedEventHandler=selectCardCompCompletedHandler;
				SelectCardCompCompletedEventHandler selectCardCompCompletedEventHandler2;
				do {
					selectCardCompCompletedEventHandler2=selectCardCompCompletedEventHandler;
					SelectCardCompCompletedEventHandler value2=(SelectCardCompCompletedEventHandler)Delegate.Combine(selectCardCompCompletedEventHandler2, value);
					selectCardCompCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref selectCardCompCompletedHandler, value2, selectCardCompCompletedEventHandler2);
				} while(selectCardCompCompletedEventHandler!=selectCardCompCompletedEventHandler2);
			}
			remove {
				SelectCardCompCompletedEventHandler selectCardCompCompletedEventHandler=selectCardCompCompletedHandler;
				SelectCardCompCompletedEventHandler selectCardCompCompletedEventHandler2;
				do {
					selectCardCompCompletedEventHandler2=selectCardCompCompletedEventHandler;
					SelectCardCompCompletedEventHandler value2=(SelectCardCompCompletedEventHandler)Delegate.Remove(selectCardCompCompletedEventHandler2, value);
					selectCardCompCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref selectCardCompCompletedHandler, value2, selectCardCompCompletedEventHandler2);
				} while(selectCardCompCompletedEventHandler!=selectCardCompCompletedEventHandler2);
			}
		}

		public event InsertVUTGMCompletedEventHandler InsertVUTGMCompleted {
			add {
				InsertVUTGMCompletedEventHandler insertVUTGMCompletedEventHandler=insertVUTGMCompletedHandler;
				InsertVUTGMCompletedEventHandler insertVUTGMCompletedEventHandler2;
				do {
					insertVUTGMCompletedEventHandler2=insertVUTGMCompletedEventHandler;
					InsertVUTGMCompletedEventHandler value2=(InsertVUTGMCompletedEventHandler)Delegate.Combine(insertVUTGMCompletedEventHandler2, value);
					insertVUTGMCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref insertVUTGMCompletedHandler, value2, insertVUTGMCompletedEventHandler2);
				} while(insertVUTGMCompletedEventHandler!=insertVUTGMCompletedEventHandler2);
			}
			remove {
				InsertVUTGMCompletedEventHandler insertVUTGMCompletedEventHandler=insertVUTGMCompletedHandler;
				InsertVUTGMCompletedEventHandler insertVUTGMCompletedEventHandler2;
				do {
					insertVUTGMCompletedEventHandler2=insertVUTGMCompletedEventHandler;
					InsertVUTGMCompletedEventHandler value2=(InsertVUTGMCompletedEventHandler)Delegate.Remove(insertVUTGMCompletedEventHandler2, value);
					insertVUTGMCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref insertVUTGMCompletedHandler, value2, insertVUTGMCompletedEventHandler2);
				} while(insertVUTGMCompletedEventHandler!=insertVUTGMCompletedEventHandler2);
			}
		}

		public event InsertVUImageCompletedEventHandler InsertVUImageCompleted {
			add {
				InsertVUImageCompletedEventHandler insertVUImageCompletedEventHandler=insertVUImageCompletedHandler;
				InsertVUImageCompletedEventHandler insertVUImageCompletedEventHandler2;
				do {
					insertVUImageCompletedEventHandler2=insertVUImageCompletedEventHandler;
					InsertVUImageCompletedEventHandler value2=(InsertVUImageCompletedEventHandler)Delegate.Combine(insertVUImageCompletedEventHandler2, value);
					insertVUImageCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref insertVUImageCompletedHandler, value2, insertVUImageCompletedEventHandler2);
				} while(insertVUImageCompletedEventHandler!=insertVUImageCompletedEventHandler2);
			}
			remove {
				InsertVUImageCompletedEventHandler insertVUImageCompletedEventHandler=insertVUImageCompletedHandler;
				InsertVUImageCompletedEventHandler insertVUImageCompletedEventHandler2;
				do {
					insertVUImageCompletedEventHandler2=insertVUImageCompletedEventHandler;
					InsertVUImageCompletedEventHandler value2=(InsertVUImageCompletedEventHandler)Delegate.Remove(insertVUImageCompletedEventHandler2, value);
					insertVUImageCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref insertVUImageCompletedHandler, value2, insertVUImageCompletedEventHandler2);
				} while(insertVUImageCompletedEventHandler!=insertVUImageCompletedEventHandler2);
			}
		}

		public event InsertCardTGMCompletedEventHandler InsertCardTGMCompleted {
			add {
				InsertCardTGMCompletedEventHandler insertCardTGMCompletedEventHandler=insertCardTGMCompletedHandler;
				InsertCardTGMCompletedEventHandler insertCardTGMCompletedEventHandler2;
				do {
					insertCardTGMCompletedEventHandler2=insertCardTGMCompletedEventHandler;
					InsertCardTGMCompletedEventHandler value2=(InsertCardTGMCompletedEventHandler)Delegate.Combine(insertCardTGMCompletedEventHandler2, value);
					insertCardTGMCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref insertCardTGMCompletedHandler, value2, insertCardTGMCompletedEventHandler2);
				} while(insertCardTGMCompletedEventHandler!=insertCardTGMCompletedEventHandler2);
			}
			remove {
				InsertCardTGMCompletedEventHandler insertCardTGMCompletedEventHandler=insertCardTGMCompletedHandler;
				InsertCardTGMCompletedEventHandler insertCardTGMCompletedEventHandler2;
				do {
					insertCardTGMCompletedEventHandler2=insertCardTGMCompletedEventHandler;
					InsertCardTGMCompletedEventHandler value2=(InsertCardTGMCompletedEventHandler)Delegate.Remove(insertCardTGMCompletedEventHandler2, value);
					insertCardTGMCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref insertCardTGMCompletedHandler, value2, insertCardTGMCompletedEventHandler2);
				} while(insertCardTGMCompletedEventHandler!=insertCardTGMCompletedEventHandler2);
			}
		}

		public event InsertCardImageCompletedEventHandler InsertCardImageCompleted {
			add {
				InsertCardImageCompletedEventHandler insertCardImageCompletedEventHandler=insertCardImageCompletedHandler;
				InsertCardImageCompletedEventHandler insertCardImageCompletedEventHandler2;
				do {
					insertCardImageCompletedEventHandler2=insertCardImageCompletedEventHandler;
					InsertCardImageCompletedEventHandler value2=(InsertCardImageCompletedEventHandler)Delegate.Combine(insertCardImageCompletedEventHandler2, value);
					insertCardImageCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref insertCardImageCompletedHandler, value2, insertCardImageCompletedEventHandler2);
				} while(insertCardImageCompletedEventHandler!=insertCardImageCompletedEventHandler2);
			}
			remove {
				InsertCardImageCompletedEventHandler insertCardImageCompletedEventHandler=insertCardImageCompletedHandler;
				InsertCardImageCompletedEventHandler insertCardImageCompletedEventHandler2;
				do {
					insertCardImageCompletedEventHandler2=insertCardImageCompletedEventHandler;
					InsertCardImageCompletedEventHandler value2=(InsertCardImageCompletedEventHandler)Delegate.Remove(insertCardImageCompletedEventHandler2, value);
					insertCardImageCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref insertCardImageCompletedHandler, value2, insertCardImageCompletedEventHandler2);
				} while(insertCardImageCompletedEventHandler!=insertCardImageCompletedEventHandler2);
			}
		}

		public event InsertEmployMapCompletedEventHandler InsertEmployMapCompleted {
			add {
				InsertEmployMapCompletedEventHandler insertEmployMapCompletedEventHandler=insertEmployMapCompletedHandler;
				InsertEmployMapCompletedEventHandler insertEmployMapCompletedEventHandler2;
				do {
					insertEmployMapCompletedEventHandler2=insertEmployMapCompletedEventHandler;
					InsertEmployMapCompletedEventHandler value2=(InsertEmployMapCompletedEventHandler)Delegate.Combine(insertEmployMapCompletedEventHandler2, value);
					insertEmployMapCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref insertEmployMapCompletedHandler, value2, insertEmployMapCompletedEventHandler2);
				} while(insertEmployMapCompletedEventHandler!=insertEmployMapCompletedEventHandler2);
			}
			remove {
				InsertEmployMapCompletedEventHandler insertEmployMapCompletedEventHandler=insertEmployMapCompletedHandler;
				InsertEmployMapCompletedEventHandler insertEmployMapCompletedEventHandler2;
				do {
					insertEmployMapCompletedEventHandler2=insertEmployMapCompletedEventHandler;
					InsertEmployMapCompletedEventHandler value2=(InsertEmployMapCompletedEventHandler)Delegate.Remove(insertEmployMapCompletedEventHandler2, value);
					insertEmployMapCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref insertEmployMapCompletedHandler, value2, insertEmployMapCompletedEventHandler2);
				} while(insertEmployMapCompletedEventHandler!=insertEmployMapCompletedEventHandler2);
			}
		}

		public event SelectEmployMapCompletedEventHandler SelectEmployMapCompleted {
			add {
				SelectEmployMapCompletedEventHandler selectEmployMapCompletedEventHandler=selectEmployMapCompletedHandler;
				SelectEmployMapCompletedEventHandler selectEmployMapCompletedEventHandler2;
				do {
					selectEmployMapCompletedEventHandler2=selectEmployMapCompletedEventHandler;
					SelectEmployMapCompletedEventHandler value2=(SelectEmployMapCompletedEventHandler)Delegate.Combine(selectEmployMapCompletedEventHandler2, value);
					selectEmployMapCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref selectEmployMapCompletedHandler, value2, selectEmployMapCompletedEventHandler2);
				} while(selectEmployMapCompletedEventHandler!=selectEmployMapCompletedEventHandler2);
			}
			remove {
				SelectEmployMapCompletedEventHandler selectEmployMapCompletedEventHandler=selectEmployMapCompletedHandler;
				SelectEmployMapCompletedEventHandler selectEmployMapCompletedEventHandler2;
				do {
					selectEmployMapCompletedEventHandler2=selectEmployMapCompletedEventHandler;
					SelectEmployMapCompletedEventHandler value2=(SelectEmployMapCompletedEventHandler)Delegate.Remove(selectEmployMapCompletedEventHandler2, value);
					selectEmployMapCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref selectEmployMapCompletedHandler, value2, selectEmployMapCompletedEventHandler2);
				} while(selectEmployMapCompletedEventHandler!=selectEmployMapCompletedEventHandler2);
			}
		}

		public event SelectCardImageCompletedEventHandler SelectCardImageCompleted {
			add {
				SelectCardImageCompletedEventHandler selectCardImageCompletedEventHandler=selectCardImageCompletedHandler;
				SelectCardImageCompletedEventHandler selectCardImageCompletedEventHandler2;
				do {
					selectCardImageCompletedEventHandler2=selectCardImageCompletedEventHandler;
					SelectCardImageCompletedEventHandler value2=(SelectCardImageCompletedEventHandler)Delegate.Combine(selectCardImageCompletedEventHandler2, value);
					selectCardImageCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref selectCardImageCompletedHandler, value2, selectCardImageCompletedEventHandler2);
				} while(selectCardImageCompletedEventHandler!=selectCardImageCompletedEventHandler2);
			}
			remove {
				SelectCardImageCompletedEventHandler selectCardImageCompletedEventHandler=selectCardImageCompletedHandler;
				SelectCardImageCompletedEventHandler selectCardImageCompletedEventHandler2;
				do {
					selectCardImageCompletedEventHandler2=selectCardImageCompletedEventHandler;
					SelectCardImageCompletedEventHandler value2=(SelectCardImageCompletedEventHandler)Delegate.Remove(selectCardImageCompletedEventHandler2, value);
					selectCardImageCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref selectCardImageCompletedHandler, value2, selectCardImageCompletedEventHandler2);
				} while(selectCardImageCompletedEventHandler!=selectCardImageCompletedEventHandler2);
			}
		}

		public event SelectCardCompArrayCountCompletedEventHandler SelectCardCompArrayCountCompleted {
			add {
				SelectCardCompArrayCountCompletedEventHandler selectCardCompArrayCountCompletedEventHandler=selectCardCompArrayCountCompletedHandler;
				SelectCardCompArrayCountCompletedEventHandler selectCardCompArrayCountCompletedEventHandler2;
				do {
					selectCardCompArrayCountCompletedEventHandler2=selectCardCompArrayCountCompletedEventHandler;
					SelectCardCompArrayCountCompletedEventHandler value2=(SelectCardCompArrayCountCompletedEventHandler)Delegate.Combine(selectCardCompArrayCountCompletedEventHandler2, value);
					selectCardCompArrayCountCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref selectCardCompArrayCountCompletedHandler, value2, selectCardCompArrayCountCompletedEventHandler2);
				} while(selectCardCompArrayCountCompletedEventHandler!=selectCardCompArrayCountCompletedEventHandler2);
			}
			remove {
				SelectCardCompArrayCountCompletedEventHandler selectCardCompArrayCountCompletedEventHandler=selectCardCompArrayCountCompletedHandler;
				SelectCardCompArrayCountCompletedEventHandler selectCardCompArrayCountCompletedEventHandler2;
				do {
					selectCardCompArrayCountCompletedEventHandler2=selectCardCompArrayCountCompletedEventHandler;
					SelectCardCompArrayCountCompletedEventHandler value2=(SelectCardCompArrayCountCompletedEventHandler)Delegate.Remove(selectCardCompArrayCountCompletedEventHandler2, value);
					selectCardCompArrayCountCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref selectCardCompArrayCountCompletedHandler, value2, selectCardCompArrayCountCompletedEventHandler2);
				} while(selectCardCompArrayCountCompletedEventHandler!=selectCardCompArrayCountCompletedEventHandler2);
			}
		}

		public event SelectCardCompArrayCompletedEventHandler SelectCardCompArrayCompleted {
			add {
				SelectCardCompArrayCompletedEventHandler selectCardCompArrayCompletedEventHandler=selectCardCompArrayCompletedHandler;
				SelectCardCompArrayCompletedEventHandler selectCardCompArrayCompletedEventHandler2;
				do {
					selectCardCompArrayCompletedEventHandler2=selectCardCompArrayCompletedEventHandler;
					SelectCardCompArrayCompletedEventHandler value2=(SelectCardCompArrayCompletedEventHandler)Delegate.Combine(selectCardCompArrayCompletedEventHandler2, value);
					selectCardCompArrayCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref selectCardCompArrayCompletedHandler, value2, selectCardCompArrayCompletedEventHandler2);
				} while(selectCardCompArrayCompletedEventHandler!=selectCardCompArrayCompletedEventHandler2);
			}
			remove {
				SelectCardCompArrayCompletedEventHandler selectCardCompArrayCompletedEventHandler=selectCardCompArrayCompletedHandler;
				SelectCardCompArrayCompletedEventHandler selectCardCompArrayCompletedEventHandler2;
				do {
					selectCardCompArrayCompletedEventHandler2=selectCardCompArrayCompletedEventHandler;
					SelectCardCompArrayCompletedEventHandler value2=(SelectCardCompArrayCompletedEventHandler)Delegate.Remove(selectCardCompArrayCompletedEventHandler2, value);
					selectCardCompArrayCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref selectCardCompArrayCompletedHandler, value2, selectCardCompArrayCompletedEventHandler2);
				} while(selectCardCompArrayCompletedEventHandler!=selectCardCompArrayCompletedEventHandler2);
			}
		}

		public event SelectCardCompListCompletedEventHandler SelectCardCompListCompleted {
			add {
				SelectCardCompListCompletedEventHandler selectCardCompListCompletedEventHandler=selectCardCompListCompletedHandler;
				SelectCardCompListCompletedEventHandler selectCardCompListCompletedEventHandler2;
				do {
					selectCardCompListCompletedEventHandler2=selectCardCompListCompletedEventHandler;
					SelectCardCompListCompletedEventHandler value2=(SelectCardCompListCompletedEventHandler)Delegate.Combine(selectCardCompListCompletedEventHandler2, value);
					selectCardCompListCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref selectCardCompListCompletedHandler, value2, selectCardCompListCompletedEventHandler2);
				} while(selectCardCompListCompletedEventHandler!=selectCardCompListCompletedEventHandler2);
			}
			remove {
				SelectCardCompListCompletedEventHandler selectCardCompListCompletedEventHandler=selectCardCompListCompletedHandler;
				SelectCardCompListCompletedEventHandler selectCardCompListCompletedEventHandler2;
				do {
					selectCardCompListCompletedEventHandler2=selectCardCompListCompletedEventHandler;
					SelectCardCompListCompletedEventHandler value2=(SelectCardCompListCompletedEventHandler)Delegate.Remove(selectCardCompListCompletedEventHandler2, value);
					selectCardCompListCompletedEventHandler=System.Threading.Interlocked.CompareExchange(ref selectCardCompListCompletedHandler, value2, selectCardCompListCompletedEventHandler2);
				} while(selectCardCompListCompletedEventHandler!=selectCardCompListCompletedEventHandler2);
			}
		}
	}
}
