/*
 * Declares four attribute types, each usable on any target, that only carry string values: a
 * token, a field offset, a name with addresses, and address and slot data.
 */
using System;

namespace Il2CppDummyDll
{
	[AttributeUsage(AttributeTargets.All)]
	public class TokenAttribute : Attribute
	{
		public string Token;
	}

	[AttributeUsage(AttributeTargets.All)]
	public class FieldOffsetAttribute : Attribute
	{
		public string Offset;
	}

	[AttributeUsage(AttributeTargets.All)]
	public class AttributeAttribute : Attribute
	{
		public string Name;
		public string RVA;
		public string Offset;
	}

	[AttributeUsage(AttributeTargets.All)]
	public class AddressAttribute : Attribute
	{
		public string RVA;
		public string Offset;
		public string VA;
		public string Slot;
	}
}
