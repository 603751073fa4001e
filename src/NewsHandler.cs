using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the news list: the news' title and category, a mark while it is not viewed yet, and
/// a click handed to Callback.
/// </summary>
public class NewsHandler : MonoBehaviour
{
    public MasterNews News;
    public Action<NewsHandler> Callback;
    public Text Title;
    public Text Category;
    public GameObject NewMark;

    public void Setup(MasterNews news)
    {
        News = news;
        if (Title != null) Title.text = news.Title;
        if (Category != null) Category.text = news.CategoryType.ToString();
        if (NewMark != null) NewMark.SetActive(!NewsService.GetViewedNews(news));
    }

    public void SetViewed()
    {
        NewsService.SetViewedNews(News);
        if (NewMark != null) NewMark.SetActive(false);
    }

    public void OnClick()
    {
        if (Callback != null)
        {
            Callback(this);
        }
    }
}
