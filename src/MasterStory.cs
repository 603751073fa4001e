/*
 * A story entry whose Scenes id list is turned into scene objects through StoryService, with the
 * result cached until ResetCache.
 */
using System;
using System.Collections.Generic;

public class MasterStory : MasterModel
{
    private List<MasterStoryScene> _masterScenes;

    public MasterStory()
    {
    }

    public string Title { get; set; }

    public string Memo { get; set; }

    public string Description { get; set; }

    public List<long> Scenes { get; set; }

    public override void ResetCache()
    {
        base.ResetCache();
        _masterScenes = null;
    }

    /// <summary>
    /// Calls onSuccess with the cached scenes, or fetches them first. A second call made before the
    /// fetch answers also fetches, and a null result is not remembered.
    /// </summary>
    public void GetListScene(Action<List<MasterStoryScene>> onSuccess)
    {
        if (_masterScenes == null)
            Service<StoryService>.Instance.GetListScene(Scenes, (listScene) =>
            {
                _masterScenes = listScene;
                onSuccess(_masterScenes);
            });
        else
            onSuccess(_masterScenes);
    }
}
