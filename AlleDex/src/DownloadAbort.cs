/*
 * Defines a message-less exception type that has only a parameterless constructor.
 */
using System;

namespace AlleDex
{
	public class DownloadAbort : Exception
	{
            public DownloadAbort()
            {
                // empty body              
            }
	}
}
