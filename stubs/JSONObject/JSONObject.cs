// Replacement of the third-party JSONObject class that the project uses: the members it calls,
// parsing with System.Text.Json. Keys keep their order; printing is compact JSON.
using System.Collections.Generic;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

public class JSONObject
{
    public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

    static readonly JsonSerializerOptions printOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public Type type = Type.NULL;
    /// <summary>The values of an object or an array, in order.</summary>
    public List<JSONObject> list = new List<JSONObject>();
    /// <summary>The keys of an object, in the order of list.</summary>
    List<string> keys = new List<string>();
    /// <summary>A string value's text; null for other kinds.</summary>
    public string str;
    bool b;
    string number;

    public JSONObject(Type t)
    {
        type = t;
    }

    /// <summary>Text that is not JSON gives a NULL object.</summary>
    public JSONObject(string text)
    {
        try
        {
            using (JsonDocument doc = JsonDocument.Parse(text ?? ""))
                Read(doc.RootElement);
        }
        catch (JsonException)
        {
            type = Type.NULL;
        }
    }

    JSONObject(JsonElement e)
    {
        Read(e);
    }

    void Read(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                type = Type.OBJECT;
                foreach (JsonProperty p in e.EnumerateObject())
                {
                    keys.Add(p.Name);
                    list.Add(new JSONObject(p.Value));
                }
                break;
            case JsonValueKind.Array:
                type = Type.ARRAY;
                foreach (JsonElement item in e.EnumerateArray())
                    list.Add(new JSONObject(item));
                break;
            case JsonValueKind.String:
                type = Type.STRING;
                str = e.GetString();
                break;
            case JsonValueKind.Number:
                type = Type.NUMBER;
                number = e.GetRawText();
                break;
            case JsonValueKind.True:
            case JsonValueKind.False:
                type = Type.BOOL;
                b = e.GetBoolean();
                break;
        }
    }

    public int Count
    {
        get { return list.Count; }
    }

    public JSONObject this[int index]
    {
        get { return list[index]; }
    }

    public JSONObject this[string key]
    {
        get { return GetField(key); }
    }

    public JSONObject GetField(string key)
    {
        int i = keys.IndexOf(key);
        return i < 0 ? null : list[i];
    }

    /// <summary>Null when the key is missing, a string's text, else the value's JSON text.</summary>
    public string GetValue(string key)
    {
        JSONObject field = GetField(key);
        if (field == null)
            return null;
        return field.type == Type.STRING ? field.str : field.ToString();
    }

    /// <summary>
    /// Add leaves the type as it is, so values added to a NULL object still print as null; the
    /// library's JSONObject first turns a non-array into an ARRAY.
    /// </summary>
    public void Add(JSONObject value)
    {
        list.Add(value);
    }

    /// <summary>
    /// The type is not changed here either, so added fields only print when the object is already
    /// OBJECT, whereas the library's AddField first makes the object an OBJECT.
    /// </summary>
    void AddField(string key, JSONObject value)
    {
        keys.Add(key);
        list.Add(value);
    }

    public void AddField(string key, string value)
    {
        AddField(key, new JSONObject(Type.STRING) { str = value });
    }

    public void AddField(string key, bool value)
    {
        AddField(key, new JSONObject(Type.BOOL) { b = value });
    }

    /// <summary>Compact JSON either way; the pretty form is not kept.</summary>
    public string Print(bool pretty)
    {
        StringBuilder sb = new StringBuilder();
        Print(sb);
        return sb.ToString();
    }

    void Print(StringBuilder sb)
    {
        switch (type)
        {
            case Type.OBJECT:
            case Type.ARRAY:
                sb.Append(type == Type.OBJECT ? '{' : '[');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0)
                        sb.Append(',');
                    if (type == Type.OBJECT)
                        sb.Append(JsonSerializer.Serialize(keys[i], printOptions)).Append(':');
                    list[i].Print(sb);
                }
                sb.Append(type == Type.OBJECT ? '}' : ']');
                break;
            case Type.STRING:
                sb.Append(str == null ? "null" : JsonSerializer.Serialize(str, printOptions));
                break;
            case Type.NUMBER:
                sb.Append(number);
                break;
            case Type.BOOL:
                sb.Append(b ? "true" : "false");
                break;
            default:
                sb.Append("null");
                break;
        }
    }

    public override string ToString()
    {
        return Print(false);
    }
}
