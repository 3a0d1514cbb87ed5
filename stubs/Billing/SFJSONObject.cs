// Stand-in for the billing SDK's SFJSONObject: reads the fields of a flat JSON object.
using System.Text.Json;

public class SFJSONObject
{
    readonly JsonElement root;

    public SFJSONObject(string json)
    {
        using (var doc = JsonDocument.Parse(json)) root = doc.RootElement.Clone();
    }

    /// <summary>The field's text (a string's value, else the raw JSON), or null when absent.</summary>
    public object get(string key)
    {
        if (!root.TryGetProperty(key, out var v)) return null;
        return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
    }
}
