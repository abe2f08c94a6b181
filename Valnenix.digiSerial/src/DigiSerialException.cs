/*
 * Exception types for the serial layer, plus a progress event argument class. DigiSerialException
 * derives from ApplicationException, and each subclass supplies its message from the project
 * resources, so callers can catch the base type to handle any of them. ConnectFailureException and
 * SendFailureException also wrap the exception that caused them.
 */
using Microsoft.VisualBasic;
using System;

namespace Valnenix.digiSerial
{
	public class DigiSerialException : global::System.ApplicationException
	{
		
		
		public DigiSerialException() : base()
		{
		}
		
		public DigiSerialException(string message) : base(message)
		{
		}
		
		public DigiSerialException(string message, global::System.Exception innerException) : base(message, innerException)
		{
		}
	}
	
	public class AcknowledgeTimeoutException : DigiSerialException
	{
		
		public AcknowledgeTimeoutException() : base(My.Resources.Resources.AcknowledgeTimeout)
		{
		}
	}
	
	public class CancelledException : DigiSerialException
	{
		
		public CancelledException() : base(My.Resources.Resources.Cancelled)
		{
		}
	}
	
	public class ChecksumFailureException : DigiSerialException
	{
		
		public ChecksumFailureException() : base(My.Resources.Resources.ChecksumFailure)
		{
		}
	}
	
	public class CommandNotRecognisedException : DigiSerialException
	{
		
		public CommandNotRecognisedException() : base(My.Resources.Resources.CommandNotRecognised)
		{
		}
	}
	
	public class ConnectFailureException : DigiSerialException
	{
		
		public ConnectFailureException(global::System.Exception innerException) : base(My.Resources.Resources.ConnectFailure, innerException)
		{
		}
	}
	
	public class FileSizeExceededException : DigiSerialException
	{
		
		public FileSizeExceededException() : base(My.Resources.Resources.FileSizeExceeded)
		{
		}
	}
	
	public class FirmwareFileException : DigiSerialException
	{
		
		/// <summary>
		/// Takes the caller's message instead of a resource text.
		/// </summary>
		public FirmwareFileException(string message) : base(message)
		{
		}
	}
	
	public class MemoryFullException : DigiSerialException
	{
		
		public MemoryFullException() : base(My.Resources.Resources.MemoryFull)
		{
		}
		
		/// <summary>
		/// Formats the nearly-full text with the free block count and the blocks the file needs,
		/// computed as fileSize / Memory.BlockSize + 1. This gives 1 for a fileSize of 0 and 2 for
		/// a file exactly one block long.
		/// </summary>
		public MemoryFullException(int freeBlocks, int fileSize) : base(string.Format(My.Resources.Resources.MemoryNearlyFull, freeBlocks, checked(fileSize / Memory.BlockSize + 1)))
		{
		}
	}
	
	public class SendFailureException : DigiSerialException
	{
		
		public SendFailureException(global::System.Exception innerException) : base(My.Resources.Resources.SendFailure, innerException)
		{
		}
	}
	
	public class ProgressEventArgs : EventArgs
	{

		public int Minimum;
		public int Maximum;
		public int Value;

		/// <summary>
		/// Stores the three values as given, without checking that value lies between minimum and
		/// maximum.
		/// </summary>
		public ProgressEventArgs(int minimum, int maximum, int value) : base()
		{
			Minimum = minimum;
			Maximum = maximum;
			Value = value;
		}
	}
}
