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
		/// declared under the prefix "ns2".
		/// </summary>
		public static string SerialiseToXML(object o, string nameSpace, string secondNamespace, List<Type> extraTypes)
		{
			var serialiser = new XmlSerializer(o.GetType(), null, extraTypes == null ? new Type[0] : extraTypes.ToArray(), null, nameSpace);
			var namespaces = new XmlSerializerNamespaces();
			if (secondNamespace != null)
				namespaces.Add("ns2", secondNamespace);
			using (var writer = new StringWriter())
			{
				serialiser.Serialize(writer, o, namespaces);
				return writer.ToString();
			}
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
