// Stands in for SimpleJSON's JSONNode (a JSON asset for Unity, an outside asset; not its code): only what
// SimpleJSON/JSON.cs calls, JSONNode.Parse, handed on to LitJson's parser. A node reads a member by key or an
// element by index (a missing one reads as an empty node), its Value as text, AsInt, and its Count.
using System.Collections;
using System.Globalization;
using LitJson;

namespace SimpleJSON
{
	public class JSONNode
	{
		readonly JsonData data;

		JSONNode(JsonData data) { this.data = data; }

		public static JSONNode Parse(string aJSON)
		{
			return new JSONNode(JsonMapper.ToObject(aJSON));
		}

		public JSONNode this[string key]
		{
			get { return new JSONNode(data != null && data.IsObject && ((IDictionary)data).Contains(key) ? data[key] : null); }
		}

		public JSONNode this[int index]
		{
			get { return new JSONNode(data != null && data.IsArray && index >= 0 && index < data.Count ? data[index] : null); }
		}

		public int Count
		{
			get { return data != null && (data.IsArray || data.IsObject) ? data.Count : 0; }
		}

		/// <summary>A string as it is; a number or true/false as written; an object or array as JSON text.</summary>
		public string Value
		{
			get
			{
				if (data == null) return string.Empty;
				if (data.IsString) return (string)data;
				if (data.IsArray || data.IsObject) return data.ToJson();
				if (data.IsDouble) return ((double)data).ToString(CultureInfo.InvariantCulture);
				return data.ToString().ToLowerInvariant();
			}
		}

		public int AsInt
		{
			get
			{
				if (data == null) return 0;
				if (data.IsInt) return (int)data;
				if (data.IsLong) return (int)(long)data;
				if (data.IsDouble) return (int)(double)data;
				int value;
				return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
			}
		}
	}
}
