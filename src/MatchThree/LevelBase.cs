/*
 * The level a game save holds: a time limit, plain and rotated copies, and a validity check.
 */
using System;

namespace MatchThree
{
    [Serializable]
    public abstract class LevelBase
    {
        public int TimeLimit;

        public abstract LevelBase Clone();

        public abstract LevelBase CloneAndRotate();

        public abstract bool Validation();
    }

    public enum HexaSkillEnum
    {
        Place
    }
}
