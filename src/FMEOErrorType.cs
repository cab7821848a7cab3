/*
 * Internal error kinds; only missingRequiredParameter is defined.
 */
namespace Safe.FMEObjects
{
	internal enum FMEOErrorType
	{
		missingRequiredParameter
	}
}
