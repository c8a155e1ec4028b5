/*
 * Persists a hex block puzzle game in PlayerPrefs as JSON, under two keys formed by appending
 * "Level" and "Stats" to PlayerPrefKey. Load reads both keys. Save writes the stats every time but
 * the level only when asked. Delete nulls the stats and removes both keys.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace MatchThree
{
    public class HexaBlockPuzzleGameSave : GameSaveBase
    {
        public HexaBlockPuzzleGameSave(string playerPrefKey) :
            base(playerPrefKey)
        {
           

        }

        public HexaBlockPuzzleSaveStats GameSaveStats
        {
            // The cast uses as, so this reads null when BaseStats holds some other stats type.
            get { return BaseStats as HexaBlockPuzzleSaveStats; }
            set { BaseStats = value; }
        }

    

        public override void Load()
        {
            var json = PlayerPrefs.GetString(PlayerPrefKey+"Level");
            this.Level = JsonConvert.DeserializeObject<HexaBlockPuzzleLevel>(json);
            
            var statsjson = PlayerPrefs.GetString(PlayerPrefKey + "Stats");
            this.GameSaveStats = JsonConvert.DeserializeObject<HexaBlockPuzzleSaveStats>(statsjson);
        }

        public override void Save(bool includeLevel=false)
        {
            // The level is rewritten only when includeLevel is true; otherwise the stored level
            // stays as last saved.
            if (includeLevel)
            {
                var json = JsonConvert.SerializeObject(this.Level);
                PlayerPrefs.SetString(PlayerPrefKey + "Level", json);
            }
            var statsjson = JsonConvert.SerializeObject(this.GameSaveStats);
            PlayerPrefs.SetString(PlayerPrefKey+"Stats",statsjson);
        }

        public override void Delete()
        {
            this.GameSaveStats=null;
            PlayerPrefs.DeleteKey(PlayerPrefKey + "Level");
            PlayerPrefs.DeleteKey(PlayerPrefKey+"Stats");
        }
    }

    [Serializable]
    public class HexaBlockPuzzleSaveStats : GameSaveStatsBase
    {
        public int TotalScore;
        /// <summary>
        /// Moves starts as an empty list, while Items and Colors stay null until assigned or
        /// deserialized.
        /// </summary>
        public List<HexaBlockPuzzleMove> Moves=new List<HexaBlockPuzzleMove>();
        public List<HexaBlockItem> Items;
        public List<int> Colors;
    }
    [Serializable]
    public class HexaBlockPuzzleItemSave
    {
        public bool Active;
        public HexaBlockItem Descriptor;
        public int Color;
        public int Slot;
    }
}
