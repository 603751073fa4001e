using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Tracks a 1-based current page and a page count, shows them as "index/count", and raises
/// onPageChange with the new page when next or prev moves it. Setting Index or NumOfPage refreshes
/// the label but raises no event.
/// </summary>
public class PageTab : MonoBehaviour
{
	[System.Serializable]
	public class OnPageChange : UnityEvent<int>
	{
	}

	public Text txtPageNumber;
	private int _index;
	private int _numOfPage;
	public bool IsLoop = true;
	public OnPageChange onPageChange;

	public int Index
	{
		set
		{
			this._index = value;

			UpdateUI();
		}
		get
		{
			return this._index;
		}
	}

	public int NumOfPage
	{
		set
		{
			this._numOfPage = value;

			UpdateUI();
		}

		get
		{
			return this._numOfPage;
		}
	}

	private void Awake()
	{
		// Starts at page 1 of 1.
		_index = 1;
		_numOfPage = 1;

		UpdateUI();
	}

	/// <summary>
	/// Example with 3 pages: from page 3, IsLoop goes to page 1 and raises the event; without
	/// IsLoop it stays on 3 and raises nothing.
	/// </summary>
	public void OnNextPage()
	{
		// On the last page this guard passes, so with IsLoop set it wraps forward to page 1.
		if (_index > _numOfPage)
		{
			return;
		}

		if (++_index > _numOfPage)
		{
			if (IsLoop)
			{
				_index = 1;
			} else
			{
				_index = _numOfPage;
				return;
			}
		}


		OnInvokePage(_index);
	}

	public void OnPrevPage()
	{
		// A page below 1, which only the Index setter can produce, blocks moving back.
		if (_index < 1)
		{
			return;
		}

		// Example with 3 pages: from page 1, IsLoop goes to page 3; without IsLoop it stays on 1
		// and no event fires.
		if (--_index < 1)
		{
			if (IsLoop)
			{
				_index = _numOfPage;
			} else
			{
				_index = 1;
				return;
			}
		}

		OnInvokePage(_index);
	}

	void OnInvokePage(int page)
	{
		if (onPageChange != null)
		{
			onPageChange.Invoke(page);
		}
	}

	void UpdateUI()
	{
		if (txtPageNumber != null)
		{
			txtPageNumber.text = string.Format("{0}/{1}", _index, _numOfPage);
		}
	}
}
