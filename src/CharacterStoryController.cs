/*
 * Character story controller whose load handler only calls through to the inherited base
 * implementation.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using Zallero.Zip.Controllers;

public class CharacterStoryController : CharacterStoryControllerBase
{
    public override void LoadCharacterStory(CharacterStoryViewModel viewModel)
    {
        base.LoadCharacterStory(viewModel);
    }
}
