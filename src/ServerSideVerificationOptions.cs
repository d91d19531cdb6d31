/*
 * Defines options for server-side verification that carry a user id and a custom data string.
 * Outside code can read both values publicly, but their setters are private, so it cannot assign
 * them directly. The nested Builder keeps its own separate pair of the same values and offers
 * SetUserId, SetCustomData and Build as its public methods. Builder's own properties are internal,
 * so only code in the same assembly can read what a Builder holds.
 */
namespace GoogleMobileAds.Api
{
	[Il2CppDummyDll.Token(Token = "0x2000158")]
	public class ServerSideVerificationOptions
	{
		/// <summary>
		/// Because Builder is nested, it can reach the outer class's private setters, which no code
		/// outside ServerSideVerificationOptions can.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x200021E")]
		public class Builder
		{
			/// <summary>
			/// This field and the outer class's field of the same name are distinct, so a Builder
			/// and an options object hold their values independently.
			/// </summary>
			[Il2CppDummyDll.Token(Token = "0x4000928")]
			[Il2CppDummyDll.FieldOffset(Offset = "0x8")]
			[Il2CppDummyDll.Attribute(Name = "CompilerGeneratedAttribute", RVA = "0x2AE1F0", Offset = "0x2AE1F0")]
			private string _userId;

			[Il2CppDummyDll.Token(Token = "0x4000929")]
			[Il2CppDummyDll.FieldOffset(Offset = "0xC")]
			[Il2CppDummyDll.Attribute(Name = "CompilerGeneratedAttribute", RVA = "0x2AE200", Offset = "0x2AE200")]
			private string _customData;

			/// <summary>
			/// Internal rather than public, so only code in the same assembly can read a Builder's
			/// gathered value; its setter is private to Builder.
			/// </summary>
			[Il2CppDummyDll.Token(Token = "0x170001FC")]
			internal string UserId
			{
				[Il2CppDummyDll.Token(Token = "0x6000EA3")]
				[Il2CppDummyDll.Address(RVA = "0xACE640", Offset = "0xACE640", VA = "0xACE640")]
				[Il2CppDummyDll.Attribute(Name = "CompilerGeneratedAttribute", RVA = "0x2B39F0", Offset = "0x2B39F0")]
				get
				{
					return null;
				}
				[Il2CppDummyDll.Token(Token = "0x6000EA4")]
				[Il2CppDummyDll.Address(RVA = "0xACE648", Offset = "0xACE648", VA = "0xACE648")]
				[Il2CppDummyDll.Attribute(Name = "CompilerGeneratedAttribute", RVA = "0x2B3A00", Offset = "0x2B3A00")]
				private set
				{
				}
			}

			[Il2CppDummyDll.Token(Token = "0x170001FD")]
			internal string CustomData
			{
				[Il2CppDummyDll.Token(Token = "0x6000EA5")]
				[Il2CppDummyDll.Address(RVA = "0xACE650", Offset = "0xACE650", VA = "0xACE650")]
				[Il2CppDummyDll.Attribute(Name = "CompilerGeneratedAttribute", RVA = "0x2B3A10", Offset = "0x2B3A10")]
				get
				{
					return null;
				}
				[Il2CppDummyDll.Token(Token = "0x6000EA6")]
				[Il2CppDummyDll.Address(RVA = "0xACE658", Offset = "0xACE658", VA = "0xACE658")]
				[Il2CppDummyDll.Attribute(Name = "CompilerGeneratedAttribute", RVA = "0x2B3A20", Offset = "0x2B3A20")]
				private set
				{
				}
			}

			[Il2CppDummyDll.Token(Token = "0x6000EA8")]
			[Il2CppDummyDll.Address(RVA = "0xACE668", Offset = "0xACE668", VA = "0xACE668")]
			public Builder SetUserId(string userId)
			{
				return null;
			}

			[Il2CppDummyDll.Token(Token = "0x6000EA9")]
			[Il2CppDummyDll.Address(RVA = "0xACE670", Offset = "0xACE670", VA = "0xACE670")]
			public Builder SetCustomData(string customData)
			{
				return null;
			}

			/// <summary>
			/// Build lives inside the nested type that can reach the private setters; the outer
			/// class's implicit parameterless constructor gives no way to set either value.
			/// </summary>
			[Il2CppDummyDll.Token(Token = "0x6000EAA")]
			[Il2CppDummyDll.Address(RVA = "0xACE678", Offset = "0xACE678", VA = "0xACE678")]
			public ServerSideVerificationOptions Build()
			{
				return null;
			}
		}

		[Il2CppDummyDll.Token(Token = "0x40006FF")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x8")]
		[Il2CppDummyDll.Attribute(Name = "CompilerGeneratedAttribute", RVA = "0x2AE110", Offset = "0x2AE110")]
		private string _userId;

		[Il2CppDummyDll.Token(Token = "0x4000700")]
		[Il2CppDummyDll.FieldOffset(Offset = "0xC")]
		[Il2CppDummyDll.Attribute(Name = "CompilerGeneratedAttribute", RVA = "0x2AE120", Offset = "0x2AE120")]
		private string _customData;

		/// <summary>
		/// Public read with a private setter: once an object exists, only this class or its nested
		/// Builder can change the value.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x17000184")]
		public string UserId
		{
			[Il2CppDummyDll.Token(Token = "0x6000B7A")]
			[Il2CppDummyDll.Address(RVA = "0xACE5D4", Offset = "0xACE5D4", VA = "0xACE5D4")]
			[Il2CppDummyDll.Attribute(Name = "CompilerGeneratedAttribute", RVA = "0x2B27D0", Offset = "0x2B27D0")]
			get
			{
				return null;
			}
			[Il2CppDummyDll.Token(Token = "0x6000B7B")]
			[Il2CppDummyDll.Address(RVA = "0xACE5DC", Offset = "0xACE5DC", VA = "0xACE5DC")]
			[Il2CppDummyDll.Attribute(Name = "CompilerGeneratedAttribute", RVA = "0x2B27E0", Offset = "0x2B27E0")]
			private set
			{
			}
		}

		[Il2CppDummyDll.Token(Token = "0x17000185")]
		public string CustomData
		{
			[Il2CppDummyDll.Token(Token = "0x6000B7C")]
			[Il2CppDummyDll.Address(RVA = "0xACE5E4", Offset = "0xACE5E4", VA = "0xACE5E4")]
			[Il2CppDummyDll.Attribute(Name = "CompilerGeneratedAttribute", RVA = "0x2B27F0", Offset = "0x2B27F0")]
			get
			{
				return null;
			}
			[Il2CppDummyDll.Token(Token = "0x6000B7D")]
			[Il2CppDummyDll.Address(RVA = "0xACE5EC", Offset = "0xACE5EC", VA = "0xACE5EC")]
			[Il2CppDummyDll.Attribute(Name = "CompilerGeneratedAttribute", RVA = "0x2B2800", Offset = "0x2B2800")]
			private set
			{
			}
		}
	}
}
