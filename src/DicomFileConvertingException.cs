/*
 * Exception that carries a caller-supplied message, passed straight through to the base Exception.
 */
using System;
namespace Valvivio.Vallerix
{
	public class DicomFileConvertingException : Exception	{

		public DicomFileConvertingException(string message)
			: base(message)
		{
		}
	}
}
