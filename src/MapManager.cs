//************************************************
//					地图管理
//************************************************
using System;
using System.Collections.Generic;
using UnityEngine;

public class MapManager : MonoBehaviour {

	/// <summary>
	/// The level indices picked most recently, at most 10, used to avoid repeats when a level is
	/// chosen at random.
	/// </summary>
	private Queue<int> levelQue = new Queue<int> ();
	private LevelData _currentLevelData;
	private int paramaterAryLength;
	private int paramaterIndex;
	private bool isBossMap;
	private int _levelsCount;
	private Map currentMap;
	private int _currentMapColorIndex;

	private LevelData currentLevelData {
		get {
			return _currentLevelData;
		}
		set {
			_currentLevelData = value;
		}
	}
	
	public int levelsCount {
		get {
			return _levelsCount;
		}
		private set {
			_levelsCount = value;
		}
	}
	
	public bool isFirstMap {
		get {
			return paramaterIndex.Equals (0);
		}
	}
	
	public Node initNode {
		get {
			return currentMap.initNode;
		}
	}
	
	public int currentMapDescribe {
		get {
			return currentMap.mapDescribe;
		}
	}
	
	public int currentMapFieldView {
		get {
			return currentMap.fieldView;
		}
	}
	
	public int currentMapColorIndex {
		get {
			return _currentMapColorIndex;
		}
		private set {
			_currentMapColorIndex = value;
		}
	}
	
	public void init(){
		SingleClass<EventDispatcher>.Manage.AddListener<int,TouchDirection> (EventKey.RequestMovement,checkThePath);
		SingleClass<EventDispatcher>.Manage.AddListener (EventKey.CheckTheMap,checkTheMap);
		SingleClass<EventDispatcher>.Manage.AddListener (EventKey.SkipTheMap, skipTheMap);
	}

	/// <summary>
	/// Moves to the next map. After a boss map the index returns to 0 and LevelUpgrade is
	/// dispatched. isBossMap is set in passTheCurrentMap, so that must run before this.
	/// </summary>
	public void onPassTheMap(){
		currentMap.cleanTheMap ();
		paramaterIndex++;
		if (isBossMap) {
			paramaterIndex=0;
			SingleClass<EventDispatcher>.Manage.Dispatch (EventKey.LevelUpgrade);
		}
	}
	
	public void reset(){
		createTheMap ();
	}
	
	private void createTheMap(){
		// A LevelData is picked, and its node count published, only on a level's first map; later
		// maps reuse currentLevelData.
		if (isFirstMap) {
			currentLevelData = DataManage.Manage.getTable<LevelData> ().getData(returnLevelIndex());
			paramaterAryLength = currentLevelData.paramaterAry.Length;
			SingleClass<EventDispatcher>.Manage.Dispatch<int> (EventKey.RefreshLevelNodeNumber, paramaterAryLength);
		}
		ParamaterData paramater = DataManage.Manage.getTable<ParamaterData> ().getData (currentLevelData.paramaterAry [paramaterIndex]);
		currentMapColorIndex = paramater.background;
		currentMap = MapPool.Single.createObject (0);
		currentMap.transform.SetParent (transform);
		// Each new map is placed 100 units below the previous one: at levelsCount 3 it sits at y =
		// -300. The counter rises with every map and is not reset here.
		currentMap.transform.localPosition = new Vector3 (0, -levelsCount*100, 0);
		currentMap.init (paramater);
		levelsCount++;
		SingleClass<EventDispatcher>.Manage.Dispatch<int> (EventKey.RefreshLevelNode, paramaterIndex);
	}
	
	/// <summary>
	/// Uses the user's level while it is within the table. Past the last row it draws a random
	/// index from 1 to Count, up to 50 times, until one is not among the last 10 picked, and keeps
	/// the final draw if all 50 repeat. With 20 rows and level 25, the result lies between 1 and
	/// 20.
	/// </summary>
	private int returnLevelIndex(){
		int levelIndex=SingleClass<UserData>.Manage.level;
		int max = DataManage.Manage.getTable<LevelData> ().table.Count + 1;
		if (levelIndex >= max) {
			for (int i = 0; i < 50; i++) {
				levelIndex=UnityEngine.Random.Range(1,max);
				if(!levelQue.Contains(levelIndex)){
					break;
				}
			}
		}
		if (levelQue.Count >= 10) {
			levelQue.Dequeue();
		}
		levelQue.Enqueue (levelIndex);
		return levelIndex;
	}
	
	private void checkTheMap(){
		if (currentMap.passTheMap ()) {
			passTheCurrentMap ();
		} else {
			SingleClass<EventDispatcher>.Manage.Dispatch(EventKey.ResetMotionState,true);
		}
	}
	
	private void skipTheMap(){ 
		currentMap.passAllNode ();
		passTheCurrentMap ();
	}
	
	private void passTheCurrentMap(){
		SingleClass<EventDispatcher>.Manage.Dispatch (EventKey.SetRoleActive,false);
		// The last entry of paramaterAry is the boss map: with 5 entries, index 4 is the boss.
		isBossMap=paramaterIndex >= paramaterAryLength-1; 
		if (isBossMap) {
			// A boss map shows the map image instead of dispatching PassTheMap.
			currentMap.showTheMapImage ();
		} else {
			SingleClass<EventDispatcher>.Manage.Dispatch (EventKey.PassTheMap);
		}
	}
	
	private void checkThePath(int startIndex,TouchDirection touchDir){
		currentMap.checkThePath (startIndex,touchDir);
	}
}
