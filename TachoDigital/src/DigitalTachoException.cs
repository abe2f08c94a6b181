/*
 * Defines the exception type this library throws for parse failures, such as an unknown card type
 * or a stream that ends early, with the three usual Exception constructors.
 */
using System;
using System.Xml.Serialization;

using System.Security.Cryptography;

using System.Configuration.Assemblies;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Services;

namespace TachoDigital
{
	public class DigitalTachoException : Exception
	{
		public DigitalTachoException() : base() {}

		public DigitalTachoException(string s) : base(s) {}

		public DigitalTachoException(string s, Exception e): base(s, e) {}
	}
}
