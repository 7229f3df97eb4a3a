using UnityEngine;
using System.Collections.Generic;

namespace MelveLor
{
    /// <summary>
    /// This object will be used as parameter for submit stats to server
    /// </summary>
    public class GameStat
    {
        public string Title { get; set; }
        public string Value { get; set; }
        public bool Public { get; set; }
    }

    /// <summary>
    /// Game stats is main object data that will contains stat game
    /// </summary>
    public class GameStats : List<GameStat>
    {
        public string ToJson()
        {
            // An empty list prints as an empty JSON array.
            var jsonArray = new JSONObject(JSONObject.Type.ARRAY);
            foreach (var gameStat in this)
            {
                // One stat with Title "score", Value "10", Public true becomes
                // {"title":"score","value":"10","public":true}.
                JSONObject jsonObject = new JSONObject(JSONObject.Type.OBJECT);
                jsonObject.AddField("title", gameStat.Title);
                jsonObject.AddField("value", gameStat.Value);
                jsonObject.AddField("public", gameStat.Public);
                jsonArray.Add(jsonObject);
            }

            // Passing false gives compact output without line breaks.
            return jsonArray.Print(false);
        }
    }
}
