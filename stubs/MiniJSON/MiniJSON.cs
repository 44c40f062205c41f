// Sustituto de MiniJSON (no es MiniJSON): Json.Serialize y Json.Deserialize con Dictionary<string,object>,
// List<object>, string, long, double, bool y null, pasando el trabajo a System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            try
            {
                using JsonDocument doc = JsonDocument.Parse(json);
                return Leer(doc.RootElement);
            }
            catch (JsonException) { return null; }
        }

        static object Leer(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var d = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = Leer(p.Value);
                    return d;
                case JsonValueKind.Array:
                    var l = new List<object>();
                    foreach (JsonElement x in e.EnumerateArray()) l.Add(Leer(x));
                    return l;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number:
                    string crudo = e.GetRawText();
                    if (crudo.IndexOfAny(new[] { '.', 'e', 'E' }) < 0 && e.TryGetInt64(out long n)) return n;
                    return e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        public static string Serialize(object obj)
        {
            using var ms = new MemoryStream();
            using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                Escribir(w, obj);
            return System.Text.Encoding.UTF8.GetString(ms.ToArray());
        }

        static void Escribir(Utf8JsonWriter w, object v)
        {
            switch (v)
            {
                case null: w.WriteNullValue(); break;
                case string s: w.WriteStringValue(s); break;
                case bool b: w.WriteBooleanValue(b); break;
                case IDictionary d:
                    w.WriteStartObject();
                    foreach (DictionaryEntry e in d) { w.WritePropertyName(e.Key.ToString()); Escribir(w, e.Value); }
                    w.WriteEndObject();
                    break;
                case IList l:
                    w.WriteStartArray();
                    foreach (object x in l) Escribir(w, x);
                    w.WriteEndArray();
                    break;
                case char c: w.WriteStringValue(c.ToString()); break;
                case float f: w.WriteRawValue(f.ToString("R", CultureInfo.InvariantCulture)); break;
                case double db: w.WriteRawValue(db.ToString("R", CultureInfo.InvariantCulture)); break;
                // This stub writes a decimal exactly; MiniJSON converts it to double and writes it
                // with "R" format.
                case decimal m: w.WriteNumberValue(m); break;
                case int or uint or long or sbyte or byte or short or ushort or ulong:
                    w.WriteRawValue(Convert.ToString(v, CultureInfo.InvariantCulture)); break;
                default: w.WriteStringValue(v.ToString()); break;
            }
        }
    }
}
