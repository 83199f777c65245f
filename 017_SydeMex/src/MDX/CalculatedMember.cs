/*
 * Calculated member type that adds no members of its own to NamedObject.
 */
namespace MDX
{
	internal class CalculatedMember : NamedObject
	{
	}
}
