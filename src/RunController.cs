using UnityEngine;
using JetEngine;
using MonsterParameter;
using QuaneRix;
using QuaneRix.Data;
using MySpace;
using BestHTTP;
using JetEngine.Data;
using BackEnd;
using MySpace.MiniJSON;

/// <summary>
/// No members of its own; behaviour comes from AutoCreateInstance.
/// </summary>
public class RunController : AutoCreateInstance<RunController>
{
}
