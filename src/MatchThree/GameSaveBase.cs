using System;

namespace MatchThree
{
    /// <summary>
    /// A game kept in PlayerPrefs under keys that start with PlayerPrefKey.
    /// </summary>
    public abstract class GameSaveBase
    {
        public string PlayerPrefKey;
        public LevelBase Level;
        public GameSaveStatsBase BaseStats;

        protected GameSaveBase(string playerPrefKey)
        {
            PlayerPrefKey = playerPrefKey;
        }

        public abstract void Load();

        public abstract void Save(bool includeLevel = false);

        public abstract void Delete();
    }

    [Serializable]
    public class GameSaveStatsBase
    {
    }
}
