/*
 * Holds a boss cut-in request: a name, a callback and the enemy of the wave.
 */
using System;
using Core.MVVM;

public class BossCutInCommand : ICommand
{
    public string Name { get; set; }
    public Action Callback { get; set; }
    public EnemyOfWave EnemyOfWave { get; set; }
}
