using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 翻页视图
/// Turns the shop's Scroll View one page per swipe: a drag ending to the left shows the next page,
/// one ending to the right the previous page.
/// </summary>
public class PageView : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    private ScrollRect scrollRect;
    private Action<int> onPageChanged;
    //当前页
    private int currentPage;

    public void init(Action<int> onPageChanged)
    {
        scrollRect = GetComponent<ScrollRect>();
        this.onPageChanged = onPageChanged;
    }

    /// <summary>
    /// Nothing is needed when a drag begins; the page is chosen when it ends.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    /// <summary>
    /// Each page is one child of the content; the first and last pages stay put when dragged past.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        int pageCount = scrollRect.content.childCount;
        int page = currentPage;
        if (eventData.position.x < eventData.pressPosition.x)
        {
            page++;
        }
        else if (eventData.position.x > eventData.pressPosition.x)
        {
            page--;
        }
        currentPage = Mathf.Clamp(page, 0, pageCount - 1);
        scrollRect.horizontalNormalizedPosition = pageCount > 1 ? (float)currentPage / (pageCount - 1) : 0f;
        if (onPageChanged != null)
        {
            onPageChanged(currentPage);
        }
    }
}
