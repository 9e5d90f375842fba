/*
 * Exception whose ToString returns only the message, dropping the type name and stack trace.
 */
using System;

namespace Valvivio.Vallerix
{
	public class DicomFileCannotReadException : ApplicationException{
		public override string ToString(){
			return base.Message;
		}
	}
}
