using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital
{
	/// <summary>
	/// Helpers the parser calls: serialisation of images, list and reader shortcuts.
	/// </summary>
	public static class ExtensionMethods
	{
		/// <summary>
		/// XML of o with nameSpace as its default namespace; secondNamespace, when given, is
		/// declared under the prefix "ns2". The derived types that the image holds in base-typed
		/// fields (e.g. DriverCardIdentification in Identification) are added to extraTypes.
		/// </summary>
		public static string SerialiseToXML(object o, string nameSpace, string secondNamespace, List<Type> extraTypes)
		{
			var types = new HashSet<Type>(extraTypes ?? new List<Type>());
			CollectTypes(o, types, new HashSet<object>());
			types.RemoveWhere(t => t == o.GetType() || t.IsGenericType || t.IsArray || !t.IsPublic && !t.IsNestedPublic);
			var serialiser = new XmlSerializer(o.GetType(), null, types.ToArray(), null, nameSpace);
			var namespaces = new XmlSerializerNamespaces();
			if (secondNamespace != null)
				namespaces.Add("ns2", secondNamespace);
			using (var writer = new StringWriter())
			{
				serialiser.Serialize(writer, o, namespaces);
				return writer.ToString();
			}
		}

		static void CollectTypes(object o, HashSet<Type> types, HashSet<object> seen)
		{
			if (o == null || o is string || o.GetType().IsPrimitive || o.GetType().IsEnum || o is byte[] || !seen.Add(o))
				return;
			types.Add(o.GetType());
			if (o is System.Collections.IEnumerable)
			{
				foreach (var item in (System.Collections.IEnumerable)o)
					CollectTypes(item, types, seen);
				return;
			}
			foreach (var field in o.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
				if (!field.IsDefined(typeof(XmlIgnoreAttribute), true))
					CollectTypes(field.GetValue(o), types, seen);
		}

		public static string SerialiseToJson(object o)
		{
			return JsonConvert.SerializeObject(o, Formatting.Indented);
		}

		public static void AddDerivedRange<TBase, TDerived>(this List<TBase> list, IEnumerable<TDerived> items) where TDerived : TBase
		{
			list.AddRange(items.Cast<TBase>());
		}

		/// <summary>
		/// The first element of each key, in order.
		/// </summary>
		public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> key)
		{
			var seen = new HashSet<TKey>();
			return source.Where(x => seen.Add(key(x)));
		}

		/// <summary>
		/// A string in code page 1 (ISO 8859-1), as card numbers are read.
		/// </summary>
		public static string ReadString(this PackedAlignedReader r, int size)
		{
			return r.ReadString(size, 1);
		}
	}
}
