// Stand-in for JSONObject (the Unity JSON library of that name), over System.Text.Json: only what the game calls.
// Text that is not JSON gives an empty object, as the library does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

public class JSONObject
{
	readonly JsonElement _element;

	public JSONObject(string json)
	{
		try {
			using (var document = JsonDocument.Parse(json))
				_element = document.RootElement.Clone();
		} catch (Exception) {
		}
	}

	JSONObject(JsonElement element)
	{
		_element = element;
	}

	/// <summary>The elements of an array, or the values of an object.</summary>
	public List<JSONObject> list
	{
		get {
			if (_element.ValueKind == JsonValueKind.Array)
				return _element.EnumerateArray().Select(e => new JSONObject(e)).ToList();
			if (_element.ValueKind == JsonValueKind.Object)
				return _element.EnumerateObject().Select(p => new JSONObject(p.Value)).ToList();
			return new List<JSONObject>();
		}
	}

	public string str
	{
		get { return _element.ValueKind == JsonValueKind.String ? _element.GetString() : null; }
	}

	public long i
	{
		get { return _element.ValueKind == JsonValueKind.Number ? (long)_element.GetDouble() : 0; }
	}

	public bool b
	{
		get { return _element.ValueKind == JsonValueKind.True; }
	}

	public JSONObject GetField(string name)
	{
		JsonElement value;
		return _element.ValueKind == JsonValueKind.Object && _element.TryGetProperty(name, out value) ? new JSONObject(value) : null;
	}
}
