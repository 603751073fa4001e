using UnityEngine;

/// <summary>
/// Empty MonoBehaviour; Start and Update have no bodies, so attaching it adds no behaviour.
/// </summary>
public class ForGlobalDefineEditor : MonoBehaviour
{
// ReSharper disable once UnusedMember.Local
private void Start()
{
}

private void Update()
{
}
}
