/*
 * A simple area that dispatches itself to a simple-area visitor.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOSimpleArea : IFMEOArea
	{
		void AcceptSimpleAreaVisitor(IFMEOSimpleAreaVisitor visitor);
	}
}
