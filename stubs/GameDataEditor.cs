// Stand-in for Game Data Editor's runtime: reads the game's data file, in GDE's JSON form (items by
// key, each naming its schema in "_gdeSchema"), from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace GameDataEditor
{
    public static class GDEDataManager
    {
        static Dictionary<string, Dictionary<string, object>> items = new Dictionary<string, Dictionary<string, object>>();

        public static bool Init(string dataFilePath)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", dataFilePath + ".txt");
            if (!File.Exists(file))
                return false;
            items.Clear();
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                foreach (JsonProperty item in doc.RootElement.EnumerateObject())
                {
                    Dictionary<string, object> fields = new Dictionary<string, object>();
                    foreach (JsonProperty field in item.Value.EnumerateObject())
                        fields[field.Name] = Value(field.Value);
                    items[item.Name] = fields;
                }
            }
            return true;
        }

        static object Value(JsonElement value)
        {
            int number;
            if (value.ValueKind == JsonValueKind.Number)
                return value.TryGetInt32(out number) ? number : (object)value.GetSingle();
            if (value.ValueKind == JsonValueKind.True || value.ValueKind == JsonValueKind.False)
                return value.GetBoolean();
            return value.GetString();
        }

        // Every item of the schema, by key.
        public static bool GetAllDataBySchema(string schema, out Dictionary<string, object> data)
        {
            data = new Dictionary<string, object>();
            foreach (KeyValuePair<string, Dictionary<string, object>> item in items)
            {
                object itemSchema;
                if (item.Value.TryGetValue("_gdeSchema", out itemSchema) && (string)itemSchema == schema)
                    data.Add(item.Key, item.Value);
            }
            return data.Count > 0;
        }

        public static bool Get(string key, out Dictionary<string, object> data)
        {
            return items.TryGetValue(key, out data);
        }
    }
}
