/*
 * Declares RunController with no members beyond its AutoCreateInstance base.
 */
using UnityEngine;

public class RunController : AutoCreateInstance<RunController>
{
}
