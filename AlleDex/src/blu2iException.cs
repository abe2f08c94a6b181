/*
 * Defines an exception whose only constructor passes the caller's error text straight to
 * Exception.
 */
using System;

namespace AlleDex
{
	public class blu2iException : System.Exception
	{
            public blu2iException(string strError)
                :
            base(strError)
            {
                 // empty body              
            }
	}
}
