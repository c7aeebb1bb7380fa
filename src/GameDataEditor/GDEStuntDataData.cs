using System.Collections.Generic;

namespace GameDataEditor {
    /// <summary>
    /// One item of the StuntData schema in the game's data file.
    /// </summary>
    public class GDEStuntDataData {
        public string itemName;
        public int needTrigger;
        public string stuntName;
        public int score;

        public GDEStuntDataData(string key) {
            Dictionary<string, object> data;
            if (GDEDataManager.Get(key, out data)) {
                itemName = (string)data["itemName"];
                needTrigger = (int)data["needTrigger"];
                stuntName = (string)data["stuntName"];
                score = (int)data["score"];
            }
        }
    }
}
