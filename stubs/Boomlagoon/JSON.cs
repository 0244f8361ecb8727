// Stand-in for the Boomlagoon JSON library, written from this project's callers; parsing and
// writing are handed on to System.Text.Json.
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Boomlagoon.JSON
{
	public class JsonObject : IEnumerable<KeyValuePair<string, JSONValue>>
	{
		readonly System.Text.Json.Nodes.JsonObject node;

		public JsonObject() : this(new System.Text.Json.Nodes.JsonObject()) { }

		internal JsonObject(System.Text.Json.Nodes.JsonObject node)
		{
			this.node = node;
		}

		/// <summary>
		/// Invalid or empty text throws here, from System.Text.Json, unlike Boomlagoon, whose
		/// parser logs an error and returns null.
		/// </summary>
		public static JsonObject Parse(string text)
		{
			return new JsonObject(JsonNode.Parse(text).AsObject());
		}

		public static JsonObject Deserialize(string text)
		{
			return Parse(text);
		}

		public void Add(string key, string value) { node[key] = value; }

		public void Add(string key, long value) { node[key] = value; }

		public void Add(string key, double value) { node[key] = value; }

		public void Add(string key, bool value) { node[key] = value; }

		public void Add(string key, JsonObject value) { node[key] = value.node; }

		/// <summary>
		/// Null when the key is missing.
		/// </summary>
		public string GetString(string key)
		{
			JsonNode value = node[key];
			return value == null ? null : value.GetValue<string>();
		}

		/// <summary>
		/// 0 when the key is missing.
		/// </summary>
		public long GetLong(string key)
		{
			JsonNode value = node[key];
			return value == null ? 0 : value.GetValue<long>();
		}

		public JsonObject GetObject(string key)
		{
			// A missing key throws a NullReferenceException in this stub, and so does a missing
			// key in GetArray.
			return new JsonObject(node[key].AsObject());
		}

		public JSONArray GetArray(string key)
		{
			return new JSONArray(node[key].AsArray());
		}

		public override string ToString()
		{
			return node.ToJsonString();
		}

		public IEnumerator<KeyValuePair<string, JSONValue>> GetEnumerator()
		{
			foreach (KeyValuePair<string, JsonNode> pair in node)
				yield return new KeyValuePair<string, JSONValue>(pair.Key, new JSONValue(pair.Value));
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class JSONArray : IEnumerable<JSONValue>
	{
		readonly JsonArray node;

		internal JSONArray(JsonArray node)
		{
			this.node = node;
		}

		public static JSONArray Parse(string text)
		{
			return new JSONArray(JsonNode.Parse(text).AsArray());
		}

		public IEnumerator<JSONValue> GetEnumerator()
		{
			foreach (JsonNode item in node) yield return new JSONValue(item);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class JSONValue
	{
		readonly JsonNode node;

		internal JSONValue(JsonNode node)
		{
			this.node = node;
		}

		public JsonObject Obj { get { return new JsonObject(node.AsObject()); } }

		public string Str { get { return node.GetValue<string>(); } }

		public double Number { get { return node.GetValue<double>(); } }

		public override string ToString()
		{
			return node.ToJsonString();
		}
	}
}
