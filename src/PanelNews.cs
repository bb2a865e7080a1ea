using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The news window: shows the newest entry of the news table, its texts in the current language,
/// and marks the news button while an entry is still new.
/// </summary>
public class PanelNews : MonoBehaviour
{
    public GameObject notLookedIndicator;
    public Text textTitle;
    public Text textNews;
    public Image imageNews;

    private List<News> _news = new List<News>();

    public void Initialize()
    {
        List<News> news = ParseObjects.instance.News.news;
        _news = news != null ? new List<News>(news) : new List<News>();
        _news.Sort((a, b) => b.NewsDate.CompareTo(a.NewsDate));
        if (_news.Count > 0)
        {
            News last = _news[0];
            textTitle.text = NewsLocalization.GetText(last.Title);
            textNews.text = NewsLocalization.GetText(last.Text);
            imageNews.sprite = last.GetIcon();
        }
    }

    public void UpdateNotLoockedIndicator()
    {
        notLookedIndicator.SetActive(_news.Exists(n => n.IsNew));
    }
}
