// Stand-in for SimpleJSON, the small JSON library that the maker ships as Seltalio.HTTP.SimpleJSON,
// over System.Text.Json. A missing key or index gives a node whose IsNull is true.
using System.Text.Json;

namespace Seltalio.HTTP.SimpleJSON
{
	public static class JSON
	{
		/// <summary>The text's root node, or null when the text is not JSON.</summary>
		public static JSONNode Parse(string text)
		{
			try {
				using (var document = JsonDocument.Parse(text))
					return new JSONNode(document.RootElement.Clone());
			} catch (JsonException) {
				return null;
			}
		}
	}

	public class JSONNode
	{
		readonly JsonElement _element;

		internal JSONNode(JsonElement element)
		{
			_element = element;
		}

		public bool IsNull
		{
			get { return _element.ValueKind == JsonValueKind.Undefined || _element.ValueKind == JsonValueKind.Null; }
		}

		public int Count
		{
			get { return _element.ValueKind == JsonValueKind.Array ? _element.GetArrayLength() : 0; }
		}

		public JSONNode this[string key]
		{
			get {
				JsonElement value;
				return _element.ValueKind == JsonValueKind.Object && _element.TryGetProperty(key, out value) ? new JSONNode(value) : new JSONNode(default(JsonElement));
			}
		}

		public bool ContainsKey(string key)
		{
			JsonElement value;
			return _element.ValueKind == JsonValueKind.Object && _element.TryGetProperty(key, out value);
		}

		public JSONNode this[int index]
		{
			get { return index >= 0 && index < Count ? new JSONNode(_element[index]) : new JSONNode(default(JsonElement)); }
		}

		public int AsInt
		{
			get {
				int value;
				if (_element.ValueKind == JsonValueKind.Number)
					return (int)_element.GetDouble();
				return int.TryParse((string)this, out value) ? value : 0;
			}
		}

		/// <summary>The node's JSON text; empty for a missing node.</summary>
		public override string ToString()
		{
			return _element.ValueKind == JsonValueKind.Undefined ? "" : _element.GetRawText();
		}

		public static implicit operator string(JSONNode node)
		{
			if (node == null || node.IsNull)
				return null;
			return node._element.ValueKind == JsonValueKind.String ? node._element.GetString() : node._element.GetRawText();
		}
	}
}
