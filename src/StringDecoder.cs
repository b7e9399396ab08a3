// Stand-in for the string decoder that the hidden literals of this library are built to go through.
// By the owner's rule it decodes nothing: it hands back the text it is given, as it is.
namespace Microsoft.Win32.Security
{
	public static class StringDecoder
	{
		public static string cc381ffa3ede662f(string text, int key)
		{
			return text;
		}

		public static string Decode(string text, int key)
		{
			return cc381ffa3ede662f(text, key);
		}
	}
}
