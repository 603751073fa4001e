using UnityEngine;

// Stand-in of the particle effect plug-in's curve animation (NcCurveAnimation): it animates an
// effect's transform and colour along curves, which is drawing, so it does nothing here; the game
// only switches it to ignore the time scale.
public class NcCurveAnimation : MonoBehaviour
{
    public bool IgnoreTimeScale;
}
