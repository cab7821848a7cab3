/*
 * A solid that dispatches itself to a simple-solid visitor.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOSimpleSolid : IFMEOSolid
	{
		void AcceptSimpleSolidVisitor(IFMEOSimpleSolidVisitor visitor);
	}
}
