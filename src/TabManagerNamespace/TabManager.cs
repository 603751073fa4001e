/*
 * Switches tabs by index over a serialized list of Tab entries: one tab is shown with its button
 * disabled, and the rest are hidden. Awake names unnamed tabs after their content, stores their
 * indexes and wires each button. A button click passes through CheckCondition when one is set.
 * Start switches to DefaultTab when SwitchDefaultOnStart is set, so SetOnSwitch and OnSwitchOnce
 * calls made before then apply to that first switch. Each switch calls the single _onSwitch
 * handler, then a one-shot action keyed by the tab's name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TabManagerNamespace
{
    [Serializable]
    public class Tab
    {
        public Button Button;
        public GameObject Content;
        public string Name;
        public GameObject[] Others;
        public Action<Action> CheckCondition;

        public int Index { get; set; }

        /// <summary>
        /// Content is never deactivated. An existing or added CanvasGroup hides it (alpha 0, no
        /// raycasts, not interactable), so its objects keep running and keep their state. Others
        /// are turned on and off directly.
        /// </summary>
        public void SetActive(bool active)
        {
            if (Content != null)
            {
                if (!Content.activeSelf)
                {
                    Content.SetActive(true);
                }
                CanvasGroup canvas = Content.GetComponent<CanvasGroup>();
                if (canvas == null)
                {
                    canvas = Content.AddComponent<CanvasGroup>();
                }
                canvas.interactable = active;
                canvas.alpha = active ? 1 : 0;
                canvas.blocksRaycasts = active;
            }
            if (Button != null)
            {
                Button.interactable = !active;
            }
            if (Others != null)
            {
                foreach (var obj in Others)
                {
                    if (obj != null && obj.activeSelf != active)
                    {
                        obj.SetActive(active);
                    }
                }
            }
        }
    }
}

public class TabManager : MonoBehaviour, ITabManager
{
    public List<TabManagerNamespace.Tab> TabList = new List<TabManagerNamespace.Tab>();
    public int DefaultTab;
    public bool SwitchDefaultOnStart = true;
    private TabManagerNamespace.Tab _currentTab;

    private Action<TabManagerNamespace.Tab> _onSwitch;
    private readonly Dictionary<string, Action> _switchOnceDict = new Dictionary<string, Action>();

    void Awake()
    {
        Init();
    }

    void Start()
    {
        if (SwitchDefaultOnStart)
        {
            SwitchDefaultTab();
        }
    }

    void Init()
    {
        int num = TabList.Count;
        for (int i = 0; i < num; i++)
        {
            // A copy is made per iteration; otherwise the lambda would capture the shared loop
            // variable and see its final value.
            int index = i;
            var tab = TabList[i];
            tab.Index = i;
            if (string.IsNullOrEmpty(tab.Name) && tab.Content != null)
            {
                tab.Name = tab.Content.name;
            }
            if (tab.Button != null)
            {
                tab.Button.onClick.AddListener(() =>
                {
                    if (!ButtonCommon.DisableAllButton)
                    {
                        if (tab.CheckCondition != null)
                        {
                            tab.CheckCondition(() => Switch(index));
                        }
                        else
                        {
                            Switch(index);
                        }
                    }
                });
            }
        }
    }

    public void Switch(int index)
    {
        int num = TabList.Count;
        // An index at or past the end is ignored, and the current tab stays as it was.
        if (index < num)
        {
            _currentTab = TabList[index];
            for (int i = 0; i < num; i++)
            {
                if (i != index)
                {
                    TabList[i].SetActive(false);
                }
            }
            _currentTab.SetActive(true);
            if (_onSwitch != null)
            {
                _onSwitch(_currentTab);
            }
            // The action is removed before it runs, so it fires once even if it triggers another
            // switch to the same tab.
            if (_switchOnceDict.ContainsKey(_currentTab.Name))
            {
                Action action = _switchOnceDict[_currentTab.Name];
                _switchOnceDict.Remove(_currentTab.Name);
                action();
            }
        }
    }

    TabManagerNamespace.Tab GetTab(string tabName)
    {
        foreach (var tab in TabList)
        {
            // Returns the first tab with a matching name, or null when none matches, which makes
            // SetCondition do nothing.
            if (tab.Name == tabName)
            {
                return tab;
            }
        }
        return null;
    }

    public void SetCondition(string tabName, Action<Action> checkCondition)
    {
        var tab = GetTab(tabName);
        if (tab != null)
        {
            tab.CheckCondition = checkCondition;
        }
    }

    public void SetOnSwitch(Action<TabManagerNamespace.Tab> onSwitch)
    {
        // Replaces any earlier handler; only one is kept.
        _onSwitch = onSwitch;
    }

    public void OnSwitchOnce(string tabName, Action action)
    {
        // Holds one pending action per name; registering again replaces it.
        _switchOnceDict[tabName] = action;
    }

    public void SwitchDefaultTab()
    {
        Switch(DefaultTab);
    }

    public void Refresh()
    {
        if (_currentTab != null)
        {
            CanvasGroup canvas = _currentTab.Content.GetComponent<CanvasGroup>();
            if (canvas != null)
            {
                // Flips interactable, then flips it back five frames later through
                // Runner.DelayFrame, so it ends at its original value. Nothing happens when the
                // content has no CanvasGroup.
                canvas.interactable = !canvas.interactable;
                Runner.DelayFrame(5, () => canvas.interactable = !canvas.interactable);
            }
        }
    }
}
