using System;
using System.Collections.Generic;

public class VerifyResource
{
    /// <summary>
    ///     Danh sách hero cần verify
    /// </summary>
    public List<HeroVerify> HeroesNeedVerify = new List<HeroVerify>();

    /// <summary>
    ///     Các hero team 1
    /// </summary>
    public List<HeroBase> HeroesTeam1 = new List<HeroBase>();

    /// <summary>
    ///     Danh sách hero đã verify
    /// </summary>
    public List<HeroBase> HeroesAreVerified = new List<HeroBase>();

    /// <summary>
    ///     Danh sách các skill đã được verify
    /// </summary>
    public List<long> SkillsAreVerify = new List<long>();

    public VerifyResource()
    {
        NumberForEachResourceLow = 2;
        NumberForEachResourceNormal = 2;
        NumberForEachResourceHeavy = 1;
        TotalCount = 0;
        TotalNumber = 0;
        HasRefForSpine = true;
        QueueMode = false;
    }

    /// <summary>
    ///     Tổng số lượng resource sẽ verify
    /// </summary>
    public int TotalCount { get; set; }

    /// <summary>
    ///     Tổng số lần sẽ verify
    /// </summary>
    public int TotalNumber { get; set; }

    /// <summary>
    ///     Tắt nhiều game object trong 1 lúc sẽ gây delay có thể dẫn đến crash
    ///     Config này xác định có cách ra các đợt
    /// </summary>
    public bool QueueMode { get; set; }

    /// <summary>
    ///     Có ref đến SpineData không
    /// </summary>
    public bool HasRefForSpine { get; set; }

    /// <summary>
    ///     Ref cho spine nếu có
    /// </summary>
    public long RefIdForSpine { get; set; }

    public Action<VerifyResource> OnComplete { get; set; }
    public Action<int, int> OnCompleteForEach { get; set; }

    /// <summary>
    ///     Nếu đang ở chế độ cache thì bỏ destroyImmediate để thỏa mãn tính giữ instance
    /// </summary>
    public bool IsCache { get; set; }

    /// <summary>
    ///     Số lần hiển thị với các entity nhẹ
    /// </summary>
    public int NumberForEachResourceLow { get; set; }

    /// <summary>
    ///     Số lần hiển thị với các entity bình thường
    /// </summary>
    public int NumberForEachResourceNormal { get; set; }

    /// <summary>
    ///     Số lần hiển thị với các entity heavy
    /// </summary>
    public int NumberForEachResourceHeavy { get; set; }

    /// <summary>
    ///     Danh sách các prefab cần verify
    /// </summary>
    public List<ResourceNeedVerify> ResourcesNeedToVerify = new List<ResourceNeedVerify>();

    /// <summary>
    ///     Danh sách các ID prefab cần verify
    /// </summary>
    public List<long> ResourcesIdNeedToVerify = new List<long>();

    /// <summary>
    ///     Danh sách các prefab cần verify
    /// </summary>
    public List<long> ResourcesPrefab = new List<long>();

    /// <summary>
    ///     Danh sách các skeleton cần verify
    /// </summary>
    public List<long> ResourcesSkeleton = new List<long>();

    public bool IsStop { get; private set; }
    public bool IsVerifyFail { get; private set; }
    public IDisposable DisposableLimitTime { get; set; }

    public Action StopSkillDependency { get; set; }

    public void Stop()
    {
        // The flag is set before the timer is disposed and the dependency callback runs, so any
        // code they trigger already sees the stopped state.
        IsStop = true;
        if (DisposableLimitTime != null)
        {
            DisposableLimitTime.Dispose();
            // Clearing the reference means a repeated Stop disposes the timer only once.
            // StopSkillDependency still runs on every call.
            DisposableLimitTime = null;
        }
        if (StopSkillDependency != null)
        {
            StopSkillDependency();
        }
    }

    public void Fail()
    {
        // The fail flag is set before Stop, so anything that reacts to stopping can already tell
        // that it was a failure.
        IsVerifyFail = true;
        Stop();
    }

    public bool HasLimitTime { get; set; }
    public float LimitTime { get; set; }

    /// <summary>
    /// Sorts resources by batch size and rebuilds ResourcesNeedToVerify as all light items, then
    /// normal, then heavy. A second call can group items differently, because this pass lowers
    /// NumberForEachToVerify on the last items of each group.
    /// </summary>
    public void UpdateFinal()
    {
        var resources_like_prefab_low = new List<ResourceNeedVerify>();
        var resources_like_prefab_normal = new List<ResourceNeedVerify>();
        var resources_like_prefab_heavy = new List<ResourceNeedVerify>();
        //Phân chia cấp bậc theo kiểu nhẹ, trung bình, nặng 
        for (int i = 0; i < ResourcesNeedToVerify.Count; i++)
        {
            var resource = ResourcesNeedToVerify[i];
            // Checks run in order, so the first match wins. With the default sizes, Low and Normal
            // are both 2, so a size of 2 always lands in the light group and the normal group
            // stays empty.
            if (resource.NumberForEachToVerify == NumberForEachResourceLow)
            {
                resources_like_prefab_low.Add(resource);
                continue;
            }

            if (resource.NumberForEachToVerify == NumberForEachResourceNormal)
            {
                resources_like_prefab_normal.Add(resource);
                continue;
            }

            if (resource.NumberForEachToVerify == NumberForEachResourceHeavy)
            {
                resources_like_prefab_heavy.Add(resource);
                continue;
            }
            // A size that matches none of the three settings still goes into the light group
            // rather than being dropped.
            resources_like_prefab_low.Add(resource);
        }
        // The list is rebuilt from the three groups below, so any item that was added to none of
        // them would be lost here.
        ResourcesNeedToVerify.Clear();
        Action<List<ResourceNeedVerify>> add = resources =>
        {
            for (int j = 0; j < resources.Count; j++)
            {
                var res = resources[j];
                //ở đây xét trường hợp còn lẻ, ví dụ mình có 3 cái, nếu chọn chế độ verify 4 cái 1 lần thì dẫn đến dư 1, dẫn đến gây crash
                //để giải quyết vấn đề này
                if (resources.Count - j > res.NumberForEachToVerify)
                {
                    res.NumberForEachToVerify = res.NumberForEachToVerify;
                }
                else
                {
                    // Caps the batch at the items left in this group. For example, three items of
                    // size 2 become 2, 2, 1, so the last batch never asks for more items than
                    // remain.
                    res.NumberForEachToVerify = resources.Count - j;
                }
                ResourcesNeedToVerify.Add(res);
            }
        };

        //Add liên tiếp từ nhẹ đến nặng
        add(resources_like_prefab_low);
        add(resources_like_prefab_normal);
        add(resources_like_prefab_heavy);
    }
}

public class ResourceNeedVerify
{
    public ResourceNeedVerify()
    {
        // A default size of 1 equals the default heavy size, so a new item ends up in the heavy
        // group unless its size is changed.
        NumberForEachToVerify = 1;
    }

    public long Id { get; set; }

    public AssetType AssetType { get; set; }

    public int NumberForEachToVerify { get; set; }
}
