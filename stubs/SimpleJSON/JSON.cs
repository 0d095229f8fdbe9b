// Stand-in for the SimpleJSON parser: JSON.Parse and JSONNode as the promotion banner reads them,
// with the parsing handed on to System.Text.Json. A missing index or key gives a node equal to null.
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string text)
		{
			return new JSONNode(JsonDocument.Parse(text).RootElement);
		}
	}

	public class JSONNode
	{
		readonly JsonElement? element;

		public JSONNode(JsonElement? element)
		{
			this.element = element;
		}

		public JSONNode this[int index] =>
			new JSONNode(element is { ValueKind: JsonValueKind.Array } array && index >= 0 && index < array.GetArrayLength() ? array[index] : null);

		public JSONNode this[string key] =>
			new JSONNode(element is { ValueKind: JsonValueKind.Object } obj && obj.TryGetProperty(key, out JsonElement value) ? value : null);

		public int AsInt => int.TryParse((string)this, out int value) ? value : 0;

		public static explicit operator string(JSONNode node)
		{
			if (node?.element is not JsonElement e)
				return null;
			return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
		}

		public static bool operator ==(JSONNode node, object other)
		{
			if (other is null)
				return node?.element is null;
			return other is string text && (string)node == text;
		}

		public static bool operator !=(JSONNode node, object other)
		{
			return !(node == other);
		}
	}
}
