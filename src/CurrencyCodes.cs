/*
 * Static lookup from a currency code to its symbol, backed by a dictionary.
 */
using System.Collections.Generic;

public static class CurrencyCodes
{
	private static readonly Dictionary<string, string> symbols;

	public static string CodeToSymbol(string code)
	{
		return default(string);
	}
}
