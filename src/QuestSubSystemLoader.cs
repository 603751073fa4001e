/*
 * Quest subsystem loader whose Load only defers to the base, which does nothing.
 */
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
public partial class QuestSubSystemLoader : QuestSubSystemLoaderBase
{
       public override void Load()
       {
           base.Load();
       }
}
