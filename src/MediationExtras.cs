/*
 * Declares an abstract base for mediation extras: each subclass must name one builder class for
 * Android and one for iOS, and the base holds a string-to-string dictionary of extras that anyone
 * can read but only derived types can replace.
 */
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api.Mediation
{
	[Il2CppDummyDll.Token(Token = "0x2000159")]
	public abstract class MediationExtras
	{
		[Il2CppDummyDll.Token(Token = "0x4000701")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x8")]
		[Il2CppDummyDll.Attribute(Name = "CompilerGeneratedAttribute", RVA = "0x2AE130", Offset = "0x2AE130")]
		private Dictionary<string, string> _extras;

		/// <summary>
		/// Both class-name properties are abstract, so a subclass cannot be instantiated until it
		/// supplies the Android and the iOS name.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x17000187")]
		public abstract string AndroidMediationExtraBuilderClassName
		{
			[Il2CppDummyDll.Token(Token = "0x6000B82")]
			get;
		}

		[Il2CppDummyDll.Token(Token = "0x17000188")]
		public abstract string IOSMediationExtraBuilderClassName
		{
			[Il2CppDummyDll.Token(Token = "0x6000B83")]
			get;
		}

		/// <summary>
		/// The setter is protected, so outside code can read this dictionary but cannot assign a
		/// different one.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x17000186")]
		public Dictionary<string, string> Extras
		{
			[Il2CppDummyDll.Token(Token = "0x6000B7F")]
			[Il2CppDummyDll.Address(RVA = "0xACAAF4", Offset = "0xACAAF4", VA = "0xACAAF4")]
			[Il2CppDummyDll.Attribute(Name = "CompilerGeneratedAttribute", RVA = "0x2B2810", Offset = "0x2B2810")]
			get
			{
				return null;
			}
			[Il2CppDummyDll.Token(Token = "0x6000B80")]
			[Il2CppDummyDll.Address(RVA = "0xACAAFC", Offset = "0xACAAFC", VA = "0xACAAFC")]
			[Il2CppDummyDll.Attribute(Name = "CompilerGeneratedAttribute", RVA = "0x2B2820", Offset = "0x2B2820")]
			protected set
			{
			}
		}
	}
}
