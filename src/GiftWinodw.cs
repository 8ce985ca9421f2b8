/*
 * Shows a window with a gift tab and a history tab, each filled from a Present object. historyFlag
 * records which tab is active and also guards the fetches. GetList runs only when the flag is true
 * and GetHistory only when it is false, so clicking the tab that is already active does nothing.
 * ReloadList sets the flag to true to force a new gift fetch. Each fetch destroys its own tab's
 * rows and hides the other tab's rows, and its success callback clones indexOriginal once per
 * record through CreateIndex.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using JALNEDOR;

public class GiftWinodw : MonoBehaviour
{
	public Image giftTabSprite;
	public Image recordTabSprite;
	public Text giftTabLabel;
	public Text recordTabLabel;

	public GiftIndex indexOriginal;
	/// <summary>
	/// Vertical spacing between cloned rows. CreateIndex offsets each new row by this value times
	/// the number of rows already in its list.
	/// </summary>
	private const float indexHeight = 105f;
	private List<GiftIndex> indexList = new List<GiftIndex>();
	private List<GiftIndex> indexHistoryList = new List<GiftIndex>();

	/// <summary>
	/// Starts true so that the first GetList call from Start passes its guard.
	/// </summary>
	private bool historyFlag = true;

	private Present present = new Present();

	public GameObject openButton;
	public GameObject newLabel;
	public GameObject newLabel2;
	public GameObject newLabel3;
	/// <summary>
	/// Highest itemId that keeps a row's get button. CreateIndex hides the button for ids outside 1
	/// to itemKind.
	/// </summary>
	private int itemKind = 4;

	[Serializable]
	public class Data
	{
		int page_max;
		public Present[] list;

		[Serializable]
		public class Present
		{
			public int id;
			public string userId;
			public int senderId;
        	public int presentType;
			public int elementId;
			public int elementVolume;
			public int isPending;
			public string insertDatetime;
			public string presentGetTime;
			public string userMessage;
		}
	}

	// Use this for initialization
	void Start ()
	{
		if (indexOriginal.gameObject.activeSelf)
			indexOriginal.gameObject.SetActive (false);

			
		if(!string.IsNullOrEmpty(MainManager.User.GenerateId)) {
			GetList();
		}
	}

	/// <summary>
	/// While the gift tab is active, any gift row with getFlag false shows all three new badges;
	/// otherwise the badges are hidden. With no gift rows, the badges are left as they are.
	/// </summary>
	void Update ()
	{
		if (indexList.Count > 0) {
			for (int i = 0; i < indexList.Count; i++) {
				if (!historyFlag) {
					if (!indexList [i].getFlag) {
						newLabel.gameObject.SetActive (true);
						newLabel2.gameObject.SetActive (true);
						newLabel3.gameObject.SetActive (true);
						return;
					}
				}
			}

			newLabel.gameObject.SetActive (false);
			newLabel2.gameObject.SetActive (false);
			newLabel3.gameObject.SetActive (false);
		}
	}

	void LateUpdate ()
	{
	}

	void ChangeTabColor ()
	{
		// The two tabs swap colours. The gift tab gets the darker 11/89/186 shade while history is
		// active and the lighter 20/125/222 shade otherwise, and the record tab gets the reverse.
		giftTabSprite.color = (historyFlag) ? 
			new Color (11f / 255f, 89f / 255f, 186f / 255f) : 
			new Color (20f / 255f, 125f / 255f, 222f / 255f);

		recordTabSprite.color = (!historyFlag) ? 
			new Color (11f / 255f, 89f / 255f, 186f / 255f) : 
			new Color (20f / 255f, 125f / 255f, 222f / 255f);
	}

	public void GetList ()
	{
		if (!historyFlag) {
			return;
		}
		historyFlag = false;

		ChangeTabColor ();

		for (int i = 0; i < indexList.Count; i++) {
			if (indexList [i] == null)
				continue;

			Destroy (indexList [i].gameObject);
		}
		indexList.Clear ();

		HideIndexList (indexHistoryList);

		string userId = MainManager.User.GenerateId;
		present.LoadPresentList (userId, GetListSuccess, null);
	}

	public void ReloadList ()
	{
		historyFlag = true;
		GetList ();
	}

	void GetListSuccess (PresentJson presentJson)
	{
		// Unity's overloaded == is true once this component has been destroyed. A callback that
		// arrives after the window is gone stops here instead of writing to destroyed labels.
		if (this == null) {
			Debug.Log ("<color=yellow>途中で遷移した</color>");
			return;
		}

		List<PresentDto> dtoList = presentJson.presentList;

		CreateIndex (dtoList, indexList);

		for (int i = 0; i < indexList.Count; i++) {
			indexList [i].getTimeLabel.text = string.Empty;
		}

		bool activeFlag = (indexList.Count > 0);

		// Badges appear whenever at least one gift row exists; Update then narrows this to rows
		// that have not been taken.
		newLabel.gameObject.SetActive (activeFlag);
		newLabel2.gameObject.SetActive (activeFlag);
		newLabel3.gameObject.SetActive (activeFlag);
	}

	public void GetHistory ()
	{
		if (historyFlag) {
			return;
		}
		historyFlag = true;

		ChangeTabColor ();

		for (int i = 0; i < indexHistoryList.Count; i++) {
			Destroy (indexHistoryList [i].gameObject);
		}
		indexHistoryList.Clear ();

		HideIndexList (indexList);

		string userId = MainManager.User.GenerateId;

		present.LoadPresentHistoryList(userId, GetHistorySuccess, null);
	}

	void GetHistorySuccess (PresentJson presentJson)
	{
		List<PresentDto> dtoList = presentJson.presentList;

		CreateIndex (dtoList, indexHistoryList);
		for (int i = 0; i < indexHistoryList.Count; i++) {
			indexHistoryList[i].Hide ();
			// History rows keep their get time and blank the insert time, the reverse of gift
			// rows.
			indexHistoryList [i].insertTimeLabel.text = string.Empty;
		}
	}

	void HideIndexList (List<GiftIndex> hideIndexList)
	{
		for (int i = 0, max = hideIndexList.Count; i < max; i++) {
			if (hideIndexList [i] == null)
				continue;

			hideIndexList [i].gameObject.SetActive (false);
		}
	}

	void CreateIndex (List<PresentDto> dtoList, List<GiftIndex> indexList)
	{
		if (this == null)
			return;

		// A null or empty list adds no rows, so the caller's list stays as it was cleared.
		if (dtoList == null || dtoList.Count <= 0) {
			return;
		}

		for (int i = 0; i < dtoList.Count; i++) {
			GiftIndex index = Instantiate (indexOriginal);
			index.transform.parent = indexOriginal.transform.parent;
			index.transform.localScale = indexOriginal.transform.localScale;
			// The offset uses the target list's own count, so each tab's rows start at the
			// template position. For example, the third row (count 2) sits 210 units below it.
			index.transform.localPosition = indexOriginal.transform.localPosition + Vector3.down * indexHeight * indexList.Count;
			index.gameObject.SetActive (true);
			index.textLabel.text = dtoList [i].description;

			index.insertTimeLabel.text = (dtoList [i].start).ToString ();
			index.getTimeLabel.text = dtoList [i].Start.ToString ();

			index.id = dtoList [i].id;
			index.presentType = dtoList [i].itemId;
			index.elementId = dtoList [i].itemId;
			index.elementVolume = dtoList [i].count;

			index.getCountLabel.text = index.elementVolume.ToString ();

			// The formatted timestamps replace the plain ToString values set above.
			index.insertTimeLabel.text = dtoList [i].Start.ToString ("yyyy-MM-dd HH:mm:ss");
			index.getTimeLabel.text = dtoList [i].Start.ToString ("yyyy-MM-dd HH:mm:ss");

			if (string.IsNullOrEmpty (index.icon.sprite.name)) {
				Destroy (index.getButton.gameObject);
			}
			if (historyFlag) {
				index.getButton.gameObject.SetActive (false);
			}

			// ツール画像が取得できない詰み対策
			if (dtoList [i].itemId < 1 || dtoList [i].itemId > itemKind) {
				index.getButton.gameObject.SetActive (false);
			}

			indexList.Add (index);
		}

	}

    public void GetItem(int presentType, int elementId, int elementVolume)
    {
        // elementId 1 adds elementVolume to coins and 2 adds it to points; any other id changes
        // nothing.
        switch (elementId)
        {
            case 1:
                SaveData.CoinCount += elementVolume;
                break;
            case 2:
                SaveData.PointCount += elementVolume;
                break;
        }
    }

    void ClickOpenButton ()
	{
            GetList();
    }
}
