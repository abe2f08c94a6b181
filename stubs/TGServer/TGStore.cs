// Stand-in for the remote server's data (not the real service): an in-memory store of the records
// the program sends, found again by the Select calls, all worked out from the proxy's signatures.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web.Services.Protocols;

namespace TM.Stubs
{
	/// <summary>
	/// Records kept by type and key. InsertAmend*/Insert*/Update*/Create* keep the records they are
	/// sent (a zero id gets the next number, the last-update stamp is set); Select* with a record
	/// return finds one by the call's key arguments, Select*Array/List a page of them, Select*Count
	/// their number and the id-list calls their ids. A record's key is the members the single-record
	/// Select of its type names (else its first member when that is a number: a record without either is
	/// only added); arguments are matched to members by name.
	/// </summary>
	public class TGStore
	{
		readonly Dictionary<Type, List<object>> records = new Dictionary<Type, List<object>>();
		readonly Dictionary<Type, List<MemberInfo>> keys = new Dictionary<Type, List<MemberInfo>>();
		readonly List<KeyValuePair<string, Type>> lists = new List<KeyValuePair<string, Type>>();
		readonly Dictionary<Type, long> lastId = new Dictionary<Type, long>();

		public TGStore(Type proxy)
		{
			foreach (MethodInfo m in proxy.GetMethods())
			{
				if (!m.Name.StartsWith("Select") || !m.IsDefined(typeof(SoapDocumentMethodAttribute), false))
					continue;
				Type elem = ListElement(m.ReturnType);
				if (elem != null)
					lists.Add(new KeyValuePair<string, Type>(Stem(m.Name), elem));
				else if (IsRecord(m.ReturnType))
					keys[m.ReturnType] = m.GetParameters().Where(p => p.ParameterType != typeof(DateTime))
						.Select(p => Member(m.ReturnType, p.Name)).Where(k => k != null).ToList();
			}
		}

		/// <summary>The records of type T kept so far.</summary>
		public List<T> Records<T>()
		{
			lock (this)
				return List(typeof(T)).Cast<T>().ToList();
		}

		/// <summary>Keeps a record (replacing the one with its key), giving a zero id the next number.</summary>
		public object Keep(object record)
		{
			lock (this)
			{
				Type t = record.GetType();
				List<object> list = List(t);
				foreach (MemberInfo k in Keys(t).Concat(Members(t).Take(1)))
					if (IsNumber(Type(k)) && Convert.ToInt64(Get(record, k)) == 0)
					{
						long id;
						lastId.TryGetValue(t, out id);
						id = Math.Max(id, list.Count == 0 ? 0 : list.Max(o => Convert.ToInt64(Get(o, k)))) + 1;
						lastId[t] = id;
						Set(record, k, Convert.ChangeType(id, Type(k)));
					}
				MemberInfo stamp = Stamp(t);
				if (stamp != null)
					Set(record, stamp, DateTime.Now);
				int i = Keys(t).Count == 0 ? -1 : list.FindIndex(o => Keys(t).All(k => Text(Get(o, k)) == Text(Get(record, k))));
				if (i >= 0)
					list[i] = record;
				else
					list.Add(record);
				return record;
			}
		}

		/// <summary>The answer to a call that no special rule answers: kept, found or empty.</summary>
		public object Answer(MethodInfo m, object[] a)
		{
			string n = m.Name;
			Type rt = m.ReturnType;
			List<object> sent = new List<object>();
			foreach (object o in a)
				if (o != null && IsRecord(o.GetType()))
					sent.Add(o);
				else if (o is Array && IsRecord(o.GetType().GetElementType()))
					sent.AddRange(((Array)o).Cast<object>());
			if ((n.StartsWith("Insert") || n.StartsWith("Update") || n.StartsWith("Create")) && sent.Count > 0)
			{
				sent.ForEach(o => Keep(o));
				if (rt == typeof(void))
					return null;
				if (rt.IsInstanceOfType(sent[0]))
					return sent[0];
				MemberInfo id = Keys(sent[0].GetType()).FirstOrDefault(k => IsNumber(Type(k)));
				if (IsNumber(rt) && id != null)
					return Convert.ChangeType(Get(sent[0], id), rt);
				return IsRecord(rt) ? Copy(sent[0], rt) : Empty(rt);
			}
			if (!n.StartsWith("Select"))
				return Empty(rt);
			lock (this)
			{
				Type elem = ListElement(rt);
				bool single = elem == null && IsRecord(rt);
				Type t = single ? rt : elem ?? ListOf(n, null);
				if (t == null)
					return Empty(rt);
				// A list of key records (WMLoginCode) with none of its own lists the records they are the key of (WMLogin).
				Type from = elem != null && List(elem).Count == 0 ? ListOf(n, elem) ?? elem : t;
				if (Members(t).Any(k => Member(from, k.Name) == null))
					from = t;
				List<object> all = Find(from, m.GetParameters(), a, single).Select(o => from == t ? o : Copy(o, t)).ToList();
				List<object> page = single ? all : Page(all, m.GetParameters(), a);
				if (single)
					return page.FirstOrDefault();
				if (IsNumber(rt))
					return Convert.ChangeType(all.Count, rt);
				Type at = rt.IsArray ? rt.GetElementType() : t;
				Array arr = Array.CreateInstance(at, page.Count);
				for (int i = 0; i < page.Count; i++)
					arr.SetValue(at == t ? page[i] : Convert.ChangeType(Get(page[i], Id(t, at)), at), i);
				if (rt.IsArray)
					return arr;
				object collection = Activator.CreateInstance(rt);
				foreach (MemberInfo k in Members(rt))
					if (Type(k) == typeof(int))
						Set(collection, k, all.Count);
					else if (Type(k).IsArray)
						Set(collection, k, arr);
				return collection;
			}
		}

		List<object> Find(Type t, ParameterInfo[] ps, object[] a, bool single)
		{
			var tests = new List<Func<object, bool>>();
			for (int i = 0; i < ps.Length; i++)
			{
				object v = a[i];
				MemberInfo k = Member(t, ps[i].Name);
				if (v is DateTime && ps[i].Name.ToLower().Contains("update") && Stamp(t) != null)
					tests.Add(o => (DateTime)Get(o, Stamp(t)) > (DateTime)v);
				else if (k != null && ps[i].Name != "sid" && !(v is DateTime) && !IsEmpty(v))
					tests.Add(o => IsEmpty(Get(o, k)) || Text(Get(o, k)) == Text(v));
			}
			// A single-record Select whose key argument names no member (SelectVisit(id)) compares it with the first member.
			if (single && ps.Length > 1 && Member(t, ps[1].Name) == null && tests.Count == 0)
				tests.Add(o => Text(Get(o, Members(t).First())) == Text(a[1]));
			return List(t).Where(o => tests.All(f => f(o))).ToList();
		}

		static List<object> Page(List<object> all, ParameterInfo[] ps, object[] a)
		{
			int skip = 0, take = int.MaxValue;
			for (int i = 0; i < ps.Length; i++)
				if (ps[i].Name == "offset" || ps[i].Name == "start")
					skip = Math.Max(0, (int)a[i]);
				else if ((ps[i].Name == "limit" || ps[i].Name == "length") && (int)a[i] > 0)
					take = (int)a[i];
			return all.Skip(skip).Take(take).ToList();
		}

		List<object> List(Type t)
		{
			List<object> l;
			if (!records.TryGetValue(t, out l))
				records[t] = l = new List<object>();
			return l;
		}

		List<MemberInfo> Keys(Type t)
		{
			List<MemberInfo> k;
			return keys.TryGetValue(t, out k) && k.Count > 0 ? k : Members(t).Take(1).Where(f => IsNumber(Type(f))).ToList();
		}

		/// <summary>The record type of a count or id-list call: the list call whose name it starts with.</summary>
		Type ListOf(string name, Type not)
		{
			return lists.Where(l => l.Value != not && name.StartsWith(l.Key, StringComparison.OrdinalIgnoreCase))
				.OrderByDescending(l => l.Key.Length).Select(l => l.Value).FirstOrDefault();
		}

		MemberInfo Id(Type t, Type idType)
		{
			return Keys(t).Concat(Members(t)).First(k => Type(k) == idType);
		}

		static string Stem(string name)
		{
			foreach (string end in new[] { "Array", "List" })
				if (name.EndsWith(end))
					return name.Substring(0, name.Length - end.Length);
			return name;
		}

		static Type ListElement(Type rt)
		{
			if (rt.IsArray)
				return IsRecord(rt.GetElementType()) ? rt.GetElementType() : null;
			if (!IsRecord(rt))
				return null;
			MemberInfo list = Members(rt).FirstOrDefault(k => Type(k).IsArray && IsRecord(Type(k).GetElementType()));
			return list != null && Members(rt).Any(k => k.Name == "count") ? Type(list).GetElementType() : null;
		}

		static object Copy(object from, Type to)
		{
			object o = Activator.CreateInstance(to);
			foreach (MemberInfo k in Members(to))
			{
				MemberInfo f = Member(from.GetType(), k.Name);
				if (f != null && Type(f) == Type(k))
					Set(o, k, Get(from, f));
			}
			return o;
		}

		static object Empty(Type t)
		{
			if (t == typeof(void) || IsRecord(t))
				return null;
			if (t == typeof(string))
				return "";
			return t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : Activator.CreateInstance(t);
		}

		static MemberInfo Stamp(Type t)
		{
			return Members(t).FirstOrDefault(k => Type(k) == typeof(DateTime) && new[] { "lastupdate", "updated", "updon", "lastupdated" }.Contains(Norm(k.Name)));
		}

		static bool IsRecord(Type t)
		{
			return t.IsClass && !t.IsArray && t.Namespace != null && t.Namespace.StartsWith("TM.");
		}

		static bool IsNumber(Type t)
		{
			return t == typeof(int) || t == typeof(long) || t == typeof(short);
		}

		static bool IsEmpty(object v)
		{
			string s = Text(v);
			return s == "" || s == "0" || s == "-1";
		}

		static string Text(object v)
		{
			return v == null ? "" : Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		static string Norm(string name)
		{
			return name.Replace("_", "").ToLowerInvariant();
		}

		static MemberInfo Member(Type t, string name)
		{
			return Members(t).FirstOrDefault(k => Norm(k.Name) == Norm(name));
		}

		static IEnumerable<MemberInfo> Members(Type t)
		{
			return t.GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0).Cast<MemberInfo>().Concat(t.GetFields());
		}

		static Type Type(MemberInfo k)
		{
			return k is PropertyInfo ? ((PropertyInfo)k).PropertyType : ((FieldInfo)k).FieldType;
		}

		static object Get(object o, MemberInfo k)
		{
			return k is PropertyInfo ? ((PropertyInfo)k).GetValue(o, null) : ((FieldInfo)k).GetValue(o);
		}

		static void Set(object o, MemberInfo k, object v)
		{
			if (k is PropertyInfo)
				((PropertyInfo)k).SetValue(o, v, null);
			else
				((FieldInfo)k).SetValue(o, v);
		}
	}
}
