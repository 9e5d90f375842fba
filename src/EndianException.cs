/*
 * Exception that prints as its bare message, because ToString returns only base.Message.
 */
using System;

namespace Valvivio.Vallerix
{
	public class EndianException : ApplicationException{
		public override string ToString(){
			return base.Message;
		}
	}
}
