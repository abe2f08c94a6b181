// Stand-in for the remote server's remote-download service (not the real service): a queue of
// download requests and their card APDUs, served to the company-card client of 023 and keeping
// what it sends back.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using TM.Server;

namespace TM.Stubs
{
	/// <summary>A download request and the card APDUs (hex) to send the company card, as read from a file at start.</summary>
	[XmlRoot(Namespace = TGServer.Ns), XmlType(Namespace = TGServer.Ns)]
	public class QueuedDownload
	{
		public TGRemoteDownloadRequest request;
		[XmlElement("apdu")]
		public string[] apdus;
	}

	public partial class TGServer
	{
		/// <summary>
		/// A test's or the start's own call: queues a download request (status Submitted) with the APDUs
		/// the company card is to answer, one action each. Returns the request's id.
		/// </summary>
		public int QueueDownloadRequest(TGRemoteDownloadRequest request, params byte[][] apdus)
		{
			lock (Store)
			{
				request.recId = 0;
				request.status = TGRemoteDownloadStatus.Submitted;
				request.created = DateTime.Now;
				Store.Keep(request);
				foreach (byte[] apdu in apdus)
					Store.Keep(new TGRemoteDownloadAction { requestRecId = request.recId, actionTo = TGRemoteDownloadActionTo.CompanyCard, requestState = TGRemoteDownloadStatus.ExecutingByCompanyCard, t = DateTime.Now, payload = apdu });
				Monitor.PulseAll(Store);
				return request.recId;
			}
		}

		/// <summary>Queues the request in an XML file (QueuedDownload).</summary>
		public int QueueDownloadRequest(string file)
		{
			QueuedDownload q;
			using (Stream s = File.OpenRead(file))
				q = (QueuedDownload)new XmlSerializer(typeof(QueuedDownload)).Deserialize(s);
			return QueueDownloadRequest(q.request ?? new TGRemoteDownloadRequest(), (q.apdus ?? new string[0])
				.Select(h => Enumerable.Range(0, h.Length / 2).Select(i => Convert.ToByte(h.Substring(i * 2, 2), 16)).ToArray()).ToArray());
		}

		TGRemoteDownloadRequest Request(int recId)
		{
			return Store.Records<TGRemoteDownloadRequest>().Find(r => r.recId == recId);
		}

		TGRemoteDownloadCompanyCard Card(TGRemoteDownloadCompanyCard card)
		{
			return Store.Records<TGRemoteDownloadCompanyCard>().Find(c => c.recId == card.recId || (card.recId == 0 && c.iccSerialNumber == card.iccSerialNumber && c.compCode == card.compCode));
		}

		/// <summary>Waits (up to the client's poll period) until next finds something.</summary>
		T Poll<T>(int secs, Func<T> next) where T : class
		{
			DateTime until = DateTime.Now.AddSeconds(secs);
			lock (Store)
			{
				T found;
				while ((found = next()) == null && DateTime.Now < until)
					Monitor.Wait(Store, until - DateTime.Now);
				return found;
			}
		}

		bool RemoteDownload(string name, object[] a, out object result)
		{
			result = null;
			lock (Store)
			{
				switch (name)
				{
					case "RegisterCompanyCardOnline":
					case "SetCompanyCardOffline":
					case "UpdateCompanyCardIdentification":
						var card = (TGRemoteDownloadCompanyCard)a[2];
						TGRemoteDownloadCompanyCard kept = Card(card);
						card.recId = kept == null ? 0 : kept.recId;
						if (name != "UpdateCompanyCardIdentification")
							card.online = name == "RegisterCompanyCardOnline";
						card.tLastSeen = DateTime.Now;
						Store.Keep(card);
						result = name == "RegisterCompanyCardOnline" ? new TGRemoteDownload { companyCard = card, t = DateTime.Now } : name == "UpdateCompanyCardIdentification" ? (object)true : null;
						break;
					case "SubmitDownloadRequest":
						var request = (TGRemoteDownloadRequest)a[2];
						QueueDownloadRequest(request);
						if (request.lastAction != null)
						{
							request.lastAction.requestRecId = request.recId;
							Store.Keep(request.lastAction);
						}
						result = request;
						break;
					case "PollNewDownloadRequest":
						TGRemoteDownloadRequest next = Poll((int)a[3], () => Store.Records<TGRemoteDownloadRequest>().Find(r => r.status == TGRemoteDownloadStatus.Submitted));
						result = next == null ? null : new TGRemoteDownload { companyCard = (TGRemoteDownloadCompanyCard)a[2], request = next, requestRecId = next.recId, requestState = next.status, t = DateTime.Now };
						break;
					case "RequestLockOnRequest":
						TGRemoteDownloadRequest locking = Request((int)a[2]);
						result = locking != null && locking.status == TGRemoteDownloadStatus.Submitted;
						if ((bool)result)
						{
							locking.status = TGRemoteDownloadStatus.ExecutingByCompanyCard;
							locking.compCardRecId = (int)a[3];
						}
						break;
					case "SubmitDownloadRequestAction":
					case "SubmitDownloadRequestError":
						var last = name == "SubmitDownloadRequestAction" ? (TGRemoteDownloadAction)a[2] : null;
						var action = (TGRemoteDownloadAction)a[name == "SubmitDownloadRequestAction" ? 3 : 2];
						TGRemoteDownloadAction answered = last == null ? null : Store.Records<TGRemoteDownloadAction>().Find(x => x.recId == last.recId && x.recId > 0);
						if (answered != null)
							answered.tComplete = DateTime.Now;
						action.recId = 0;
						Store.Keep(action);
						TGRemoteDownloadRequest of = Request(action.requestRecId);
						if (of != null)
						{
							of.lastActionId = action.recId;
							if (name == "SubmitDownloadRequestError")
								of.status = TGRemoteDownloadStatus.Error;
						}
						Monitor.PulseAll(Store);
						result = action.recId;
						break;
					case "PollDownloadRequestAction":
						result = Poll((int)a[3], () => NextAction((int)a[2]));
						break;
					default:
						return false;
				}
				return true;
			}
		}

		/// <summary>
		/// The next APDU the card has not read (marked read), else, once every APDU is answered, a
		/// Completed (or Error) action that ends the client's loop; null while an answer is awaited.
		/// </summary>
		TGRemoteDownloadAction NextAction(int requestRecId)
		{
			TGRemoteDownloadRequest request = Request(requestRecId);
			if (request == null)
				return null;
			var toCard = Store.Records<TGRemoteDownloadAction>().Where(x => x.requestRecId == requestRecId && x.actionTo == TGRemoteDownloadActionTo.CompanyCard).ToList();
			TGRemoteDownloadAction unread = toCard.Find(x => x.tRead == null);
			if (unread != null && request.status == TGRemoteDownloadStatus.ExecutingByCompanyCard)
			{
				unread.tRead = DateTime.Now;
				return unread;
			}
			if (request.status == TGRemoteDownloadStatus.ExecutingByCompanyCard && toCard.All(x => x.tComplete != null))
				request.status = TGRemoteDownloadStatus.Completed;
			if (request.status < TGRemoteDownloadStatus.Completed)
				return null;
			return new TGRemoteDownloadAction { requestRecId = requestRecId, actionTo = TGRemoteDownloadActionTo.CompanyCard, requestState = request.status, t = DateTime.Now, payload = new byte[0] };
		}
	}
}
