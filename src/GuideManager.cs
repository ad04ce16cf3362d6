//****************************************************
//					引导管理
//****************************************************
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class GuideManager : SingleClass<GuideManager> {
	
	private GameObject[] guideGoAry;
	private GameObject guideGo;
	private int index;
	private bool _isGuide;
	private GameObject maskGo;

	public bool IsGuide {
		get {
			return _isGuide;
		}
		private set {
			_isGuide = value;
		}
	}

	public void init(){
		// IsGuide is set false just before it is tested, so the loading branch is not entered and
		// the guide objects remain unset.
		IsGuide = false;
		if (IsGuide) {
			guideGo = SingleClass<ResourcesManage> .Manage.loadAsset<GameObject> ("Windows/", "Guide");
			guideGo = Object.Instantiate (guideGo);
			Transform tm = GameObject.Find ("DQGame/GameCanvas").transform;
			guideGo.transform.SetParent (tm, false);
			guideGo.transform.SetSiblingIndex (0);
			Transform content = guideGo.transform.Find ("Content");
			guideGoAry = new GameObject[content.childCount];
			for (int i = 0; i < guideGoAry.Length; i++) {
				guideGoAry [i] = content.GetChild (i).gameObject;
			}
			maskGo = guideGo.transform.Find ("Mask").gameObject;
			Button btn = maskGo.transform.GetComponent<Button> ();
			btn.onClick.AddListener (btnCallBack_EnterRoom);
		}
	}
	
	/// <summary>
	/// The expected swipe is Right at index 0, Down at index 1 and Left from index 2 onward.
	/// </summary>
	private TouchDirection guideTouchDir{
		get {
			if (index == 0) {
				return TouchDirection.Right;
			} else {
				if (index == 1) {
					return TouchDirection.Down;
				} else {
					return TouchDirection.Left;
				}
			}
		}
	}

	/// <summary>
	/// Only a matching swipe advances the step: Right and then Down moves index from 0 to 2.
	/// </summary>
	public bool isSameDirection(TouchDirection dir){
		bool isSame = guideTouchDir.Equals (dir);
		if (isSame) {
			index++;
		}
		return isSame;
	}

	/// <summary>
	/// Subscribes to CheckTheMap before entering the room, so every map check refreshes the guide
	/// step shown.
	/// </summary>
	private void btnCallBack_EnterRoom(){
		maskGo.SetActive (false);
		SingleClass<EventDispatcher>.Manage.AddListener (EventKey.CheckTheMap, showTheGuide);
		SingleClass<EventDispatcher>.Manage.Dispatch (EventKey.SwitchGameState, GameState.Room);
		showTheGuide ();
	}

	private void showTheGuide(){
		// When every step has been shown, the guide stops listening and hides itself. Otherwise
		// only the current step's object is left active.
		if (index == guideGoAry.Length) {
			SingleClass<EventDispatcher>.Manage.RemoveListener (EventKey.CheckTheMap, showTheGuide);
			guideGo.SetActive (false);
			IsGuide = false;
		} else {
			for (int i = 0; i < guideGoAry.Length; i++) {
				guideGoAry[i].SetActive (false);
			}
			guideGoAry[index].SetActive (true);
		}
	}
}
