using System;

namespace Library.Core
{
	public static class Parser
	{
		/// <summary>
		/// Returns null for null or empty input; callers index the result directly.
		/// </summary>
		public static String[] ParseMessage(String message)
		{
			if (String.IsNullOrEmpty(message)) return null;
			// Trailing commas are removed so no empty last field appears, e.g. "a,b,\r" splits to
			// {"a","b"}.
			message = message.TrimEnd(new char[] { ',', ' ', '\r' }); // additional 'space' added in case that last character is ','.
			char[] chSeparator = new char[] { ',' };
			return message.Split(chSeparator);
		}

		/// <summary>
		/// endIndex is inclusive: (arr, 2, 4) copies three elements; out-of-range bounds throw from
		/// Array.Copy. A range that ends before it starts, as for a reply shorter than a log header,
		/// gives an empty array.
		/// </summary>
		public static String[] SubArray(String[] array, int startIndex, int endIndex)
		{
			if (endIndex < startIndex) return new String[0];
			String[] newArray = new String[endIndex - startIndex + 1];
			Array.Copy(array, startIndex, newArray, 0, endIndex - startIndex + 1);
			return newArray;
		}
	}
}
