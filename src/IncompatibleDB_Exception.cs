/*
 * An exception type that adds no message or data to Exception.
 */
using System;

namespace Valmenex.ValmenexDB
{
	[Serializable()]
    public class IncompatibleDB_Exception : Exception
    {
        public IncompatibleDB_Exception() : base() { }
    }
} //End namespace Valmenex.ValmenexDB
