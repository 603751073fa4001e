/*
 * Holds fixed tables of battle positions and hands them out by formation and side. A single,
 * lazily created instance fills every table once in its constructor. The getters then pick a table
 * by FormationType and a team flag, and copy it, index into it or count it. Three of the four
 * single-point getters copy y into z before returning. The multiplayer path adds a small per-hero
 * offset to one of four team anchors. GetAllPositionForBattle empties most per-side tables, so the
 * indexed getters for those tables only work before it is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class PositionManager
{
    #region Variables

    private static PositionManager _instance;

    /// <summary>
    /// Per-side tables for the basic, balanced, offensive and defensive layouts hold five points
    /// each. Each team 2 point is the team 1 point with x negated, e.g. (-1.71, -1.05) and (1.71,
    /// -1.05), so the two sides mirror each other across x = 0.
    /// </summary>
    private List<Vector3> _basicPositionTeam1 = new List<Vector3>();
    private List<Vector3> _basicPositionTeam2 = new List<Vector3>();
    private List<Vector3> _balancePositionTeam1 = new List<Vector3>();
    private List<Vector3> _balancePositionTeam2 = new List<Vector3>();
    private List<Vector3> _attackPositionTeam1 = new List<Vector3>();
    private List<Vector3> _attackPositionTeam2 = new List<Vector3>();
    private List<Vector3> _defencePositionTeam1 = new List<Vector3>();
    private List<Vector3> _defencePositionTeam2 = new List<Vector3>();
    /// <summary>
    /// The review table for team 1 gets one entry and team 2 gets five, so GetPositionReviewForTeam
    /// accepts only index 0 for team 1 and 0 to 4 for team 2.
    /// </summary>
    private List<Vector3> _reviewPositionTeam1 = new List<Vector3>();
    private List<Vector3> _reviewPositionTeam2 = new List<Vector3>();
    /// <summary>
    /// The constructor fills only the team 2 common table, with two points at x = -4 and x = 4. A
    /// team 1 Common lookup therefore finds no entries.
    /// </summary>
    private List<Vector3> _commonPositionTeam1 = new List<Vector3>();
    private List<Vector3> _commonPositionTeam2 = new List<Vector3>();
    /// <summary>
    /// Four team anchors for multiplayer battle, indexed 0 to 3. The per-hero offsets in the lists
    /// below are added to the chosen anchor.
    /// </summary>
    private List<Vector3> _battleMultiPlayerPositionTeam1 = new List<Vector3>();

    //  in 1 team
    private List<Vector3> _basicPosition = new List<Vector3>();
    /// <summary>
    /// Per-hero offsets relative to a team anchor, five per formation. They stay within 1.2 in x
    /// and 1.5 in y, while neighbouring anchors are at least 4.4 apart. GetAllPositionForBattle
    /// does not clear them.
    /// </summary>
    private List<Vector3> _balancePosition = new List<Vector3>();
    private List<Vector3> _attackPosition = new List<Vector3>();
    private List<Vector3> _defencePosition = new List<Vector3>();

    /// <summary>
    /// Spacing values are 6 for the four regular formations and 9.5 for Common. Nothing in this
    /// class changes them.
    /// </summary>
    private float _distanceBasic = 6f;
    private float _distanceBalance = 6f;
    private float _distanceAttack = 6f;
    private float _distanceDefence = 6f;
    private float _distanceBigBoss = 9.5f;

    #endregion

    #region Contructors

    /// <summary>
    /// The order of the Add calls fixes each slot index, so reordering lines changes which point a
    /// given index returns.
    /// </summary>
    private PositionManager()
    {
        // team 1
        _basicPositionTeam1.Add(new Vector3(-1.71f, -1.05f));
        _basicPositionTeam1.Add(new Vector3(-2.89f, -1.7f));
        _basicPositionTeam1.Add(new Vector3(-2.63f, -0.44f));
        _basicPositionTeam1.Add(new Vector3(-3.78f, -1.08f));
        _basicPositionTeam1.Add(new Vector3(-4.81f, -1.88f));

        // team 2
        _basicPositionTeam2.Add(new Vector3(1.71f, -1.05f));
        _basicPositionTeam2.Add(new Vector3(2.89f, -1.7f));
        _basicPositionTeam2.Add(new Vector3(2.63f, -0.44f));
        _basicPositionTeam2.Add(new Vector3(3.78f, -1.08f));
        _basicPositionTeam2.Add(new Vector3(4.81f, -1.88f));

        // offensive team 1
        _attackPositionTeam1.Add(new Vector3(-1.55f, -1.63f));
        _attackPositionTeam1.Add(new Vector3(-1.37f, 0.03f));
        _attackPositionTeam1.Add(new Vector3(-2.4f, -0.59f));
        _attackPositionTeam1.Add(new Vector3(-3.5f, -1.19f));
        _attackPositionTeam1.Add(new Vector3(-4.62f, -1.77f));

        // offensive team 2
        _attackPositionTeam2.Add(new Vector3(1.55f, -1.63f));
        _attackPositionTeam2.Add(new Vector3(1.37f, 0.03f));
        _attackPositionTeam2.Add(new Vector3(2.4f, -0.59f));
        _attackPositionTeam2.Add(new Vector3(3.5f, -1.19f));
        _attackPositionTeam2.Add(new Vector3(4.62f, -1.77f));

        // defence team 1
        _defencePositionTeam1.Add(new Vector3(-1.5f, -0.07f));
        _defencePositionTeam1.Add(new Vector3(-2.44f, -0.64f));
        _defencePositionTeam1.Add(new Vector3(-3.47f, -1.26f));
        _defencePositionTeam1.Add(new Vector3(-4.57f, -1.86f));
        _defencePositionTeam1.Add(new Vector3(-4.34f, -0.28f));

        // defence team 2
        _defencePositionTeam2.Add(new Vector3(1.5f, -0.07f));
        _defencePositionTeam2.Add(new Vector3(2.44f, -0.64f));
        _defencePositionTeam2.Add(new Vector3(3.47f, -1.26f));
        _defencePositionTeam2.Add(new Vector3(4.57f, -1.86f));
        _defencePositionTeam2.Add(new Vector3(4.34f, -0.28f));

        // balance team 1
        _balancePositionTeam1.Add(new Vector3(-1.5f, -0.72f));
        _balancePositionTeam1.Add(new Vector3(-2.44f, -1.29f));
        _balancePositionTeam1.Add(new Vector3(-3.47f, -1.91f));
        _balancePositionTeam1.Add(new Vector3(-3.48f, -0.43f));
        _balancePositionTeam1.Add(new Vector3(-4.81f, -1.45f));
         
        // balance team 2
        _balancePositionTeam2.Add(new Vector3(1.5f, -0.72f));
        _balancePositionTeam2.Add(new Vector3(2.44f, -1.29f));
        _balancePositionTeam2.Add(new Vector3(3.47f, -1.91f));
        _balancePositionTeam2.Add(new Vector3(3.48f, -0.43f));
        _balancePositionTeam2.Add(new Vector3(4.81f, -1.45f));

        // review team 1
        _reviewPositionTeam1.Add(new Vector3(-2.5f, -0.53f));

        // review team 2
        _reviewPositionTeam2.Add(new Vector3(2.5f, -0.53f));
        _reviewPositionTeam2.Add(new Vector3(4.5f, -1.5f));
        _reviewPositionTeam2.Add(new Vector3(3.5f, -1f));
        _reviewPositionTeam2.Add(new Vector3(4.5f, -0.5f));
        _reviewPositionTeam2.Add(new Vector3(3.5f, 0f));

        // common team 2.
        _commonPositionTeam2.Add(new Vector3(-4f, -1f));
        _commonPositionTeam2.Add(new Vector3(4f, -1f));

        // battle multiplayer.
        _battleMultiPlayerPositionTeam1.Add(new Vector3(1f, 0f)); // team bot.               4
        _battleMultiPlayerPositionTeam1.Add(new Vector3(-3f, 2.2f)); // team batle 3
        _battleMultiPlayerPositionTeam1.Add(new Vector3(-3f, -2.2f)); // team batle 2
        _battleMultiPlayerPositionTeam1.Add(new Vector3(-7f, 0f)); // team batle 1



        // in 1 team.
        _basicPosition.Add(new Vector3(0.9f, 0.6f));
        _basicPosition.Add(new Vector3(0.6f, -0.4f));
        _basicPosition.Add(new Vector3(-0.2f, 1f));
        _basicPosition.Add(new Vector3(-0.5f, 0f));
        _basicPosition.Add(new Vector3(-0.8f, -1f));
         
        _attackPosition.Add(new Vector3(0.6f, 0f));
        _attackPosition.Add(new Vector3(0f, 1.5f));
        _attackPosition.Add(new Vector3(-0.3f, 0.5f));
        _attackPosition.Add(new Vector3(-0.6f, -0.5f));
        _attackPosition.Add(new Vector3(-0.9f, -1.5f));

        _balancePosition.Add(new Vector3(1.2f, 1f));
        _balancePosition.Add(new Vector3(0.9f, 0f));
        _balancePosition.Add(new Vector3(0.6f, -1f));
        _balancePosition.Add(new Vector3(-0.5f, 0.6f));
        _balancePosition.Add(new Vector3(-0.8f, -0.4f));

        _defencePosition.Add(new Vector3(1.2f, 1.5f));
        _defencePosition.Add(new Vector3(0.9f, 0.5f));
        _defencePosition.Add(new Vector3(0.6f, -0.5f));
        _defencePosition.Add(new Vector3(0.3f, -1.5f));
        _defencePosition.Add(new Vector3(-0.7f, 0f));
    }

    #endregion

    #region Propeties

    public static PositionManager Instance
    {
        get
        {
            // The first access builds the instance and its tables. Later accesses return that same
            // object.
            return _instance ?? (_instance = new PositionManager());
        }
    }
    #endregion

    #region Private Methods

    #endregion

    #region Public Methods

    /// <summary>
    /// Returns nothing; it empties the per-side basic, balanced, offensive, defensive and review
    /// tables, leaving common, multiplayer and offset tables intact. The constructor runs once, so
    /// this class never refills them. Afterwards GetPositionForTeamByDeck and
    /// GetPositionReviewForTeam throw ArgumentOutOfRangeException except for Common, and
    /// GetMaxSlotInTeam returns 0 except for Common.
    /// </summary>
    public void GetAllPositionForBattle()
    {
        _basicPositionTeam1.Clear();
        _basicPositionTeam2.Clear();
        _balancePositionTeam1.Clear();
        _balancePositionTeam2.Clear();
        _attackPositionTeam1.Clear();
        _attackPositionTeam2.Clear();
        _defencePositionTeam1.Clear();
        _defencePositionTeam2.Clear();
        _reviewPositionTeam1.Clear();
        _reviewPositionTeam2.Clear();
    }

    /// <summary>
    /// Returns a new list of copied points, so callers can change it without touching the stored
    /// table. Here z stays 0, unlike in the single-point getters. Unlisted formations fall back to
    /// basic.
    /// </summary>
    public List<Vector3> GetAllPostionOfFormationType(FormationType formationType, bool isTeam1)
    {
        List<Vector3> positionReturn = new List<Vector3>();

        switch (formationType)
        {
            case FormationType.Offensive:
                positionReturn.AddRange(isTeam1 ? _attackPositionTeam1 : _attackPositionTeam2);
                break;

            case FormationType.Balanced:
                positionReturn.AddRange(isTeam1 ? _balancePositionTeam1 : _balancePositionTeam2);
                break;

            case FormationType.Basic:
                positionReturn.AddRange(isTeam1 ? _basicPositionTeam1 : _basicPositionTeam2);
                break;

            case FormationType.Defensive:
                positionReturn.AddRange(isTeam1 ? _defencePositionTeam1 : _defencePositionTeam2);
                break;

            case FormationType.Common:
                positionReturn.AddRange(isTeam1 ? _commonPositionTeam1 : _commonPositionTeam2);
                break;

            default:
                positionReturn.AddRange(isTeam1 ? _basicPositionTeam1 : _basicPositionTeam2);
                break;
        }

        return positionReturn;
    }

    /// <summary>
    /// Common gives 9.5; every other value, including unlisted ones through default, gives 6. With
    /// no argument it uses Offensive.
    /// </summary>
    public float GetDistanceForFormation(FormationType formationType = FormationType.Offensive)
    {
        float result = 0;

        switch (formationType)
        {
            case FormationType.Offensive:
                result = _distanceAttack;
                break;

            case FormationType.Balanced:
                result = _distanceBalance;
                break;

            case FormationType.Basic:
                result = _distanceBasic;
                break;

            case FormationType.Defensive:
                result = _distanceDefence;
                break;

            case FormationType.Common:
                result = _distanceBigBoss;
                break;

            default:
                result = _distanceBasic;
                break;
        }

        return result;
    }

    /// <summary>
    /// index must lie within the chosen table (0 to 4 for regular formations, 0 to 1 for team 2
    /// Common), or list indexing throws ArgumentOutOfRangeException.
    /// </summary>
    public Vector3 GetPositionForTeamByDeck(bool isTeam1, FormationType formationType, int index)
    {
        Vector3 position = Vector3.zero;

        switch (formationType)
        {
            case FormationType.Offensive:
                position = isTeam1 ? _attackPositionTeam1[index] : _attackPositionTeam2[index];
                break;

            case FormationType.Balanced:
                position = isTeam1 ? _balancePositionTeam1[index] : _balancePositionTeam2[index];
                break;

            case FormationType.Basic:
                position = isTeam1 ? _basicPositionTeam1[index] : _basicPositionTeam2[index];
                break;

            case FormationType.Defensive:
                position = isTeam1 ? _defencePositionTeam1[index] : _defencePositionTeam2[index];
                break;

            case FormationType.Common:
                position = isTeam1 ? _commonPositionTeam1[index] : _commonPositionTeam2[index];
                break;

            default:
                position = isTeam1 ? _basicPositionTeam1[index] : _basicPositionTeam2[index];
                break;
        }

        // For example, team 1 Basic index 0 turns (-1.71, -1.05, 0) into (-1.71, -1.05, -1.05).
        position.z = position.y;

        return position;
    }

    /// <summary>
    /// Returns an anchor with z left at 0; teamIndex must be 0 to 3.
    /// </summary>
    public Vector3 GetPositionForTeam(int teamIndex)
    {
        return _battleMultiPlayerPositionTeam1[teamIndex];
    }

    public Vector3 GetPositionReviewForTeam(bool isTeam1, int index)
    {
        Vector3 position = isTeam1 ? _reviewPositionTeam1[index] : _reviewPositionTeam2[index];

        position.z = position.y;

        return position;
    }

    /// <summary>
    /// Example: teamIndex 3 (-7, 0) plus Offensive heroIndex 1 (0, 1.5) gives (-7, 1.5), which
    /// becomes (-7, 1.5, 1.5) once z takes y.
    /// </summary>
    public Vector3 GetPositionForTeamByDeckOfBattleMultiTeam1(int teamIndex, FormationType formationType, int heroIndex)
    {
        Vector3 teamPosition = _battleMultiPlayerPositionTeam1[teamIndex];
        Vector3 positionInTeam = Vector3.zero;

        //  handle team mot.
        switch (formationType)
        {
            case FormationType.Offensive:
                positionInTeam = _attackPosition[heroIndex];
                break;

            case FormationType.Balanced:
                positionInTeam = _balancePosition[heroIndex];
                break;

            case FormationType.Basic:
                positionInTeam = _basicPosition[heroIndex];
                break;

            case FormationType.Defensive:
                positionInTeam = _defencePosition[heroIndex];
                break;

            // Common and unlisted formations keep a zero offset, so the hero sits on the anchor
            // and heroIndex is never used.
            default:
                break;
        }

        Vector3 position = teamPosition + positionInTeam;

        position.z = position.y;

        return position;
    }

    /// <summary>
    /// Always 2, because the common team 2 table is never cleared or extended.
    /// </summary>
    public int GetMaxSlotOfTeam2BattleMulti()
    {
        return _commonPositionTeam2.Count;
    }

    /// <summary>
    /// Counts the team 1 table, which is 5 while filled, except for Common, which counts the team 2
    /// table (2). Unlisted values keep the initial 5.
    /// </summary>
    public int GetMaxSlotInTeam(FormationType formationType)
    {
        int result = 5;

        switch (formationType)
        {
            case FormationType.Offensive:
                result = _attackPositionTeam1.Count;
                break;

            case FormationType.Balanced:
                result = _balancePositionTeam1.Count;
                break;

            case FormationType.Basic:
                result = _basicPositionTeam1.Count;
                break;

            case FormationType.Defensive:
                result = _defencePositionTeam1.Count;
                break;

            case FormationType.Common:
                result = _commonPositionTeam2.Count;
                break;

            default:                
                break;
        }

        return result;
    }

    #endregion

    #region Coroutines

    #endregion
}
