/*
 * Declares one empty internal struct that holds no fields and has no members.
 */
namespace ATL
{
	internal struct AtlString { }
}
