// Stand-in for JsonFx's JsonFx.Json.JsonWriter (library not available here): hands on to System.Text.Json,
// leaving non-ASCII text unescaped as JsonFx does.
using System.Text.Encodings.Web;
using System.Text.Json;

namespace JsonFx.Json
{
	public class JsonWriter
	{
		private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public static string Serialize(object value)
		{
			return JsonSerializer.Serialize(value, _options);
		}
	}
}
