// Stand-in for JsonFx's JsonFx.Json.JsonReader (library not available here): parses with System.Text.Json into
// JsonFx's shapes: objects as Dictionary<string, object>, arrays as object[], whole numbers as int (or long), others as double.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace JsonFx.Json
{
	public class JsonReader
	{
		public static T Deserialize<T>(string value)
		{
			object result;
			using (JsonDocument document = JsonDocument.Parse(value))
			{
				result = _ToObject(document.RootElement);
			}
			if (result is T)
			{
				return (T)result;
			}
			// A typed dictionary such as Dictionary<string, Array> takes the values as they are.
			Dictionary<string, object> dictionary = result as Dictionary<string, object>;
			if (dictionary != null && typeof(IDictionary).IsAssignableFrom(typeof(T)))
			{
				IDictionary typed = (IDictionary)Activator.CreateInstance(typeof(T));
				foreach (KeyValuePair<string, object> pair in dictionary)
				{
					typed.Add(pair.Key, pair.Value);
				}
				return (T)typed;
			}
			return JsonSerializer.Deserialize<T>(value);
		}

		private static object _ToObject(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> dictionary = new Dictionary<string, object>();
					foreach (JsonProperty property in element.EnumerateObject())
					{
						dictionary[property.Name] = _ToObject(property.Value);
					}
					return dictionary;
				case JsonValueKind.Array:
					List<object> list = new List<object>();
					foreach (JsonElement item in element.EnumerateArray())
					{
						list.Add(_ToObject(item));
					}
					return list.ToArray();
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					int i;
					long l;
					if (element.TryGetInt32(out i)) return i;
					if (element.TryGetInt64(out l)) return l;
					return element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
