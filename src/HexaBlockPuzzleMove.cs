/*
 * Serializable data holder for one move, with no behaviour.
 */
using UnityEngine;
using MatchThree;

[System.Serializable]
public class HexaBlockPuzzleMove
{
    public HexaSkillEnum MoveType;
    public int ItemIndex;
    public int PlacePoint;

    public int nRotate;
}
