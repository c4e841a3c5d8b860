// Stand-in for UnityEngine.JsonUtility, over System.Text.Json: reads public fields and [SerializeField] private ones;
// enums may be written by name as well as by number.
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute
	{
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions {
			IncludeFields = true,
			Converters = { new System.Text.Json.Serialization.JsonStringEnumConverter() },
			TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { AddSerializedFields } }
		};

		public static T FromJson<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, options);
		}

		static void AddSerializedFields(JsonTypeInfo info)
		{
			if (info.Kind != JsonTypeInfoKind.Object)
				return;
			// GetFields with NonPublic does not return private fields declared in base classes, so
			// an inherited private [SerializeField] field stays unset here, unlike Unity, which
			// fills it.
			foreach (var field in info.Type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
			{
				if (!field.IsDefined(typeof(SerializeField)))
					continue;
				var property = info.CreateJsonPropertyInfo(field.FieldType, field.Name);
				property.Get = field.GetValue;
				property.Set = field.SetValue;
				info.Properties.Add(property);
			}
		}
	}
}
