// Stand-in for the Facebook SDK's Facebook.MiniJSON decoder (hands the parsing to the Prime31 stand-in's decoder).
namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			return Prime31.Json.jsonDecode(json);
		}
	}
}
