/*
 * Exception built from a caller-supplied message, which it hands unchanged to the base Exception.
 */
using System;
namespace Valvivio.Vallerix
{
	public class UnknownDosageCorrectionException : Exception
	{
		public UnknownDosageCorrectionException(string message)
			: base(message)
		{
		}
	}
}
