// Stands in for SimpleJSON's JSONNode (a JSON asset for Unity, an outside asset; not its code): only what
// SimpleJSON/JSON.cs calls, JSONNode.Parse, handed on to LitJson's parser, and what reading the result takes:
// a member by key or an element by index (a missing one reads as an empty node) and its Value as text.
using System.Collections;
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
			get { return new JSONNode(data != null && data.IsArray && index < data.Count ? data[index] : null); }
		}

		/// <summary>A string as it is, anything else as LitJson writes it.</summary>
		public string Value
		{
			get { return data == null ? string.Empty : data.IsString ? (string)data : data.ToJson(); }
		}
	}
}
