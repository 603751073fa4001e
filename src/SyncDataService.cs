/*
 * Keeps local master data and resource files in step with the server by paging through change
 * lists. Each page is parsed on a background thread and then applied on the main thread inside a
 * transaction. Only after that does the stored segment version advance and the next page get
 * requested, until the server reports the end of data. Progress percent is counted per applied
 * item against the item total known at the first page. A tutorial path instead fetches a fixed
 * resource list plus dependencies while a timer fakes progress, and a one-off cleanup deletes
 * resource files that no master record names.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One parsed INSERT or DELETE change, carried from the background parse to the main-thread apply.
/// </summary>
public class ActionDictData
{
    public string Model { get; set; }
    public ActionTypeEnum ActionType { get; set; }
    public long Id { get; set; }
    public Dictionary<string, object> DictData { get; set; }
}

public class SyncDataService : Service<SyncDataService>
{
    public SyncDataService() { }

    /// <summary>
    /// Removes the six phase-2 names from the full model list; a name absent from it is ignored.
    /// </summary>
    public List<string> GetListUserModelPhase1()
    {
        List<string> listAllModel = GetListAllUserModel();
        List<string> listPhase2 = GetListUserModelPhase2();
        foreach (string phase in listPhase2)
            listAllModel.Remove(phase);
        return listAllModel;
    }

    public List<string> GetListUserModelPhase2()
    {
        return new List<string>
        {
            typeof(UserBadgeNum).Name,
            typeof(UserQuest).Name,
            typeof(UserBattleReplay).Name,
            typeof(UserMail).Name,
            typeof(UserNotification).Name,
            typeof(UserUnlockFeature).Name
        };
    }

    public List<string> GetListAllUserModel()
    {
        return DataService<long, UserData>.Instance.GetListModel().Select(x => x.Name).ToList();
    }

    /// <summary>
    /// The recursive lambda sends one request per page. Its Segment comes from GetDataVersion, so
    /// SetDataVersion must finish before the next call reads it. totalCount and lastCount are fixed
    /// on the first response; lastCount is how many items precede this run. For example, DataTotal
    /// 1000, RemainData 700 and DataSize 100 give lastCount 200, so the percent is measured over
    /// 800 items, and 400 applied items report 50. In tutorial mode no empty models are listed.
    /// </summary>
    public void SyncMasterData(bool isTutorial, Action onSuccess, Action<float> updatePercent = null)
    {
        float percent = 0;
        long lastCount = 0;
        long totalCount = 0;
        int finishCount = 0;

        if (updatePercent != null)
        {
            updatePercent(percent);
        }

        Action syncMasterData = null;
        syncMasterData = () =>
        {
            var request = new GetMasterDataRequest
            {
                Segment = UserMetaService.Instance.GetDataVersion(),
                ListEmptyModel = isTutorial ? new List<string>() : GetListEmptyModel()
            };

            request.Request<SyncMasterDataResponse>(delegate (SyncMasterDataResponse response)
            {
                if (totalCount == 0)
                {
                    totalCount = response.DataTotal;
                    lastCount = totalCount - response.RemainData - response.DataSize;
                }

                ProcessDataList(response.DataList, () =>
                {
                    finishCount++;
                    percent = Mathf.Clamp01(finishCount * 1f / (totalCount - lastCount)) * 100;

                    if (updatePercent != null)
                    {
                        updatePercent(percent);
                    }
                }, () =>
                {
                    // The segment is advanced only after the whole page has been committed, and
                    // only then is the end checked or the next page requested.
                    UserMetaService.Instance.SetDataVersion((int)response.NextSegment, () =>
                    {
                        if (response.EndOfData)
                        {
                            onSuccess();
                        }
                        else
                        {
                            syncMasterData();
                        }
                    });
                });
            });
        };

        syncMasterData();
    }

    /// <summary>
    /// The parse step keeps only INSERT and DELETE entries, reading the change kind from "action"
    /// and the model name from "type". Inserted MasterPage rows lose their "Content" entry before
    /// storage. Writes happen on the main thread between BeginTransaction and EndTransaction.
    /// itemSuccess fires per item and onSuccess after the transaction ends. An empty result skips
    /// the transaction and calls onSuccess directly.
    /// </summary>
    void ProcessDataList(List<object> list, Action itemSuccess, Action onSuccess)
    {
        var listDictData = new List<ActionDictData>();
        var masterPage = typeof(MasterPage).Name;

        ThreadHelper.Run(() =>
        {
            for (int i = 0; i < list.Count; i++)
            {
                var dict = list[i] as Dictionary<string, object>;
                var actionType = Parser.GetEnum<ActionTypeEnum>(dict, "action");
                var model = Parser.GetString(dict, "type", string.Empty);
                var id = Parser.GetLong(dict, "id", 0);
                var dictData = Parser.GetDict(dict, "data");
                if (actionType == ActionTypeEnum.INSERT || actionType == ActionTypeEnum.DELETE)
                {
                    if (actionType == ActionTypeEnum.INSERT && model == masterPage &&
                        dictData != null)
                    {
                        dictData.Remove("Content");
                    }
                    listDictData.Add(new ActionDictData
                    {
                        Model = model,
                        ActionType = actionType,
                        Id = id,
                        DictData = dictData
                    });
                }
            }

            ThreadHelper.RunOnMainThread(() =>
            {
                if (listDictData.Count > 0)
                {
                    DataService<long, MasterData>.Instance.BeginTransaction();

                    foreach (ActionDictData item in listDictData)
                    {
                        if (item.ActionType == ActionTypeEnum.INSERT)
                        {
                            DataService<long, MasterData>.Instance.Put(item.Model, item.Id, item.DictData, delegate (System.Object obj)
                            {
                                itemSuccess();
                            });
                        }
                        else if (item.ActionType == ActionTypeEnum.DELETE)
                        {
                            DataService<long, MasterData>.Instance.Delete(item.Model, item.Id, itemSuccess);
                        }
                    }

                    DataService<long, MasterData>.Instance.EndTransaction(onSuccess);
                }
                else
                {
                    onSuccess();
                }
            });
        });
    }

    /// <summary>
    /// Works like ProcessDataList, but every row goes to the MasterResource model. The change kind
    /// is read from "action_type", and the whole row dictionary is stored as the data.
    /// </summary>
    void ProcessResourceList(List<object> list, Action itemSuccess, Action onSuccess)
    {
        var listDictData = new List<ActionDictData>();
        var model = typeof(MasterResource).Name;

        ThreadHelper.Run(() =>
        {
            for (int i = 0; i < list.Count; i++)
            {
                var dict = list[i] as Dictionary<string, object>;
                var actionType = Parser.GetEnum<ActionTypeEnum>(dict, "action_type");
                var id = Parser.GetLong(dict, "id", 0);
                if (actionType == ActionTypeEnum.INSERT || actionType == ActionTypeEnum.DELETE)
                {
                    // The cleanup removes "action_type" too, so it must come after the action type
                    // has been read.
                    if (actionType == ActionTypeEnum.INSERT)
                    {
                        CleanUpMasterResource(dict);
                    }
                    listDictData.Add(new ActionDictData
                    {
                        Model = model,
                        ActionType = actionType,
                        Id = id,
                        DictData = dict
                    });
                }
            }

            ThreadHelper.RunOnMainThread(() =>
            {
                if (listDictData.Count > 0)
                {
                    DataService<long, MasterData>.Instance.BeginTransaction();

                    foreach (ActionDictData item in listDictData)
                    {
                        // The old file path is read before the write so a replaced or deleted
                        // resource's file can be removed. On insert, the old file is deleted only
                        // when the new record points to a different path.
                        var oldItem = DataService<long, MasterData>.Instance.Get<MasterResource>(item.Id);
                        var oldFile = oldItem == null ? string.Empty : oldItem.FilePath;

                        if (item.ActionType == ActionTypeEnum.INSERT)
                        {
                            DataService<long, MasterData>.Instance.Put(item.Model, item.Id, item.DictData, delegate (System.Object obj)
                            {
                                var newItem = (MasterResource)obj;
                                if (!string.IsNullOrEmpty(oldFile) && oldFile != newItem.FilePath)
                                {
                                    DeleteFile(oldFile);
                                }
                                itemSuccess();
                            });
                        }
                        else if (item.ActionType == ActionTypeEnum.DELETE)
                        {
                            if (!string.IsNullOrEmpty(oldFile))
                            {
                                DeleteFile(oldFile);
                            }
                            DataService<long, MasterData>.Instance.Delete(item.Model, item.Id, itemSuccess);
                        }
                    }

                    DataService<long, MasterData>.Instance.EndTransaction(onSuccess);
                }
                else
                {
                    onSuccess();
                }
            });
        });
    }

    /// <summary>
    /// A missing file is a no-op and any exception is swallowed, so a failed delete never
    /// interrupts a sync.
    /// </summary>
    void DeleteFile(string path)
    {
        try
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        catch { }
    }

    private void CleanUpMasterResource(Dictionary<string, object> dict)
    {
        if (dict != null)
        {
            dict.Remove("resource_type");
            dict.Remove("file_name");
            dict.Remove("version");
            dict.Remove("action_type");
            dict.Remove("image_info_list");
        }
    }

    /// <summary>
    /// Same paging scheme as SyncMasterData, using the resource version and device type; onSuccess
    /// is optional here.
    /// </summary>
    public void SyncMasterResource(Action<float> updatePercent = null, Action onSuccess=null)
    {
        float percent = 0;
        long lastCount = 0;
        long totalCount = 0;
        int finishCount = 0;

        if (updatePercent != null)
        {
            updatePercent(percent);
        }

        Action syncMasterResource = null;
        syncMasterResource = () =>
        {
            var request = new SyncResourceRequest
            {
                Segment = UserMetaService.Instance.GetResourceVersion(),
                DeviceType = VersionControl.GetDeviceType()
            };

            request.Request<SyncResourceResponse>(delegate (SyncResourceResponse response)
            {
                if (totalCount == 0)
                {
                    totalCount = response.DataTotal;
                    lastCount = totalCount - response.RemainData - response.DataSize;
                }

                ProcessResourceList(response.DataList, () =>
                {
                    finishCount++;
                    percent = Mathf.Clamp01(finishCount * 1f / (totalCount - lastCount)) * 100;

                    if (updatePercent != null)
                    {
                        updatePercent(percent);
                    }
                }, () =>
                {
                    UserMetaService.Instance.SetResourceVersion((int)response.NextSegment, () =>
                    {
                        if (response.EndOfData)
                        {
                            if(onSuccess!=null)
                                onSuccess();
                        }
                        else
                        {
                            syncMasterResource();
                        }
                    });
                });
            });
        };

        syncMasterResource();
    }

    public void SyncMasterResourceTutorial(Action<float> updatePercent, Action onSuccess)
    {
        float percent = 0;

        if (updatePercent != null)
        {
            updatePercent(percent);
        }

        //ダウンロード中の時間調整用
        Runner runner = Runner.Update(() =>
        {
            // Adds 100/30 per second, so the bar would reach 100 after about 30 seconds and is
            // clamped there.
            percent = Mathf.Clamp(percent + (100 / 30f) * Time.deltaTime, 0, 100);
            if (updatePercent != null)
            {
                updatePercent(percent);
            }
        });

        // Two rounds of requests: first the tutorial resource ids, then the dependencies of the
        // resources that came back. Each result is stored before the next step.
        TutorialResourceService.Instance.GetListId(delegate (List<long> listId)
        {
            var request = new GetResourceRequest
            {
                ListId = listId
            };

            request.Request<GetResourceResponse>(delegate (GetResourceResponse response)
            {
                DataService<long, MasterData>.Instance.PutList<MasterResource>(response.ListResource, delegate ()
                {
                    List<long> listDependencyId = TutorialResourceService.Instance.GetListDependencyId(response.ListResource);
                    request = new GetResourceRequest
                    {
                        ListId = listDependencyId
                    };

                    request.Request<GetResourceResponse>(delegate (GetResourceResponse responseDependency)
                    {
                        DataService<long, MasterData>.Instance.PutList<MasterResource>(responseDependency.ListResource, delegate ()
                        {
                            runner.Stop();
                            // Passes a duration of (100 - percent) / 60 for the final climb to
                            // 100. For example, a bar at 40 gets 1.
                            float time = (100 - percent) / 60;
                            Runner.UpdateValue(percent, 100, time, updatePercent, onSuccess);
                        });
                    });
                });
            });
        });
    }

    /// <summary>
    /// Lists master models that currently have no rows, always leaving out MasterStoryScene.
    /// </summary>
    List<string> GetListEmptyModel()
    {
        var list = new List<string>();

        var typeConversation = typeof(MasterStoryScene);
        var listMaster = DataService<long, MasterData>.Instance.GetListModel();
        foreach (var master in listMaster)
        {
            if (master != typeConversation && DataService<long, MasterData>.Instance.Count(master) == 0)
            {
                list.Add(master.Name);
            }
        }

        return list;
    }

    public const string DeleteUnusedResourcesDone = "DeleteUnusedResourcesDone";
    /// <summary>
    /// Runs once per install: a PlayerPrefsX flag short-circuits later calls straight to onSuccess.
    /// File names of every MasterResource form the keep set. Top-level files in PathHelper.FilePath
    /// are deleted only when their name is at least 45 characters long and not in that set; shorter
    /// names are never touched. The flag is set after the background scan finishes.
    /// </summary>
    public void DeleteUnusedResources(Action onSuccess)
    {
        if (PlayerPrefsX.GetBool(DeleteUnusedResourcesDone))
        {
            ActionUtil.Execute(onSuccess);
            return;
        }
        var allFileNames = new HashSet<string>();
        var allResources = DataService<long, MasterData>.Instance.GetAll<MasterResource>();
        foreach (var resource in allResources)
        {
            if (resource == null)
                continue;
            if (!allFileNames.Contains(resource.FileName))
                allFileNames.Add(resource.FileName);
        }
        ThreadHelper.RunInSession(() =>
        {
            var folder = PathHelper.FilePath;
            var files = Directory.GetFiles(folder, "*.*", SearchOption.TopDirectoryOnly);
            foreach (var file in files)
            {
                var fileInfo = new FileInfo(file);
                var fileName = fileInfo.Name;
                if (fileName.Length >= 45)
                {
                    if (!allFileNames.Contains(fileName))
                    {
                        var filePath = Path.Combine(folder, fileName);
                        DeleteFile(filePath);
                    }
                }
            }
        }, () =>
        {
            PlayerPrefsX.SetBool(DeleteUnusedResourcesDone, true);
            ActionUtil.Execute(onSuccess);
        });
    }


}
