using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web.Services.Protocols;

namespace TM.Server {
    /// <summary>
    /// The string table that the code calls and no other file holds. It decodes nothing: a
    /// proxy method gets its own name back (less Begin/Async), which is the SOAP operation name
    /// that SoapHttpClientProtocol needs; any other caller gets the number as text.
    /// </summary>
    internal static class q {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string bj(int id) {
            MethodBase caller = new StackFrame(1, false).GetMethod();
            if (caller != null && typeof(SoapHttpClientProtocol).IsAssignableFrom(caller.DeclaringType)) {
                string name = caller.Name;
                if (name.StartsWith("Begin"))
                    name = name.Substring(5);
                if (name.EndsWith("Async"))
                    name = name.Substring(0, name.Length - 5);
                return name;
            }
            return id.ToString();
        }
    }
}
