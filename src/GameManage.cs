//**********************************************
//					游戏管理
//**********************************************
using UnityEngine;

public class GameManage : SingletonManage <GameManage>{

	private CameraManager cameraManager;
	private UIManager uiManager;
	private MapManager mapManager;
	private RoleManager roleManager;
	private BgManager bgManager;
	private ShopAnimation shopAnimation;
	private GameObject passLevelEffect;
	private GameState _currentGame;

	/// <summary>
	/// Handlers are registered first, then the native connection is set up, and initGame is passed
	/// to UserData.init as its callback, so the scene managers are built from that call.
	/// </summary>
	private void Start() {
		SingleClass<EventDispatcher>.Manage.AddListener<GameState> (EventKey.SwitchGameState, switchGameState);
		SingleClass<EventDispatcher>.Manage.AddListener (EventKey.PassTheMap, passTheCurrentMap);
		SingleClass<EventDispatcher>.Manage.AddListener<bool> (EventKey.ShopActive, onShopActiveChange);
		SingleClass<EventDispatcher>.Manage.AddListener (EventKey.ExitGame, OnExitGame);
		SingleClass<EventDispatcher>.Manage.AddListener (EventKey.ShowTheHall, showTheHall);
		NativeConnect.Connect.init ();
		SingleClass<UserData>.Manage.init (initGame);
	}
	
	/// <summary>
	/// Builds the managers in a fixed order: touch, UI, gold, tooltip, camera, map, role and
	/// background. The Landing dispatch at the end reaches enterLanding, which uses mapManager,
	/// bgManager, cameraManager and roleManager, so that dispatch must stay after all of them are
	/// set.
	/// </summary>
	private void initGame(){
		BaseManage<TouchController>.Manage.init ();
		GameObject go = transform.Find ("GameCanvas").gameObject;
		uiManager = go.AddComponent<UIManager> ();
		uiManager.init ();

		// The canvas transform is kept here because go is reused for every object loaded below.
		Transform parent = go.transform;
		go = SingleClass<ResourcesManage>.Manage.loadAsset<GameObject> ("Gold/", "GoldManager");
		go = Instantiate (go);
		// Passing false keeps the prefab's local layout relative to the canvas instead of its
		// world position.
		go.transform.SetParent (parent,false);
		GoldManager goldManager = go.AddComponent<GoldManager> ();
		goldManager.init ();
		//tooltip
		go = SingleClass<ResourcesManage>.Manage.loadAsset<GameObject> ("Tooltip/", "Tooltip");
		go = Instantiate (go);
		go.transform.SetParent (parent,false);
		TooltipManager tooltipManager = go.AddComponent<TooltipManager>();
		tooltipManager.init ();
		go = transform.Find ("GameCamera").gameObject;
		cameraManager = go.AddComponent<CameraManager> ();
		cameraManager.init ();
		
		// The map container is an empty object made at runtime under this manager, and MapManager
		// parents each new map to it.
		go = new GameObject ();
		go.name = "GameMap";
		go.transform.SetParent (transform);
		mapManager = go.AddComponent<MapManager> ();
		mapManager.init ();
		
		go = SingleClass<ResourcesManage> .Manage.loadAsset<GameObject> ("Role/", "Role");
		go = Instantiate (go);
		go.transform.SetParent (transform);
		roleManager = go.AddComponent<RoleManager> ();
		roleManager.init ();
		
		GameObject goBg = transform.Find ("GameCamera/Bg").gameObject;
		bgManager = goBg.AddComponent<BgManager> ();
		bgManager.init ();
		
		passLevelEffect = transform.Find ("GameCamera/Effect").gameObject;

		SingleClass<GuideManager>.Manage.init ();
		SingleClass<EventDispatcher>.Manage.Dispatch (EventKey.SwitchGameState, GameState.Landing);
	}
	
	/// <summary>
	/// Setting the state runs the matching enter method, and setting the same state again runs it
	/// again. A value not listed in the switch is only stored.
	/// </summary>
	public GameState currentGame{
		get {
			return _currentGame;
		}
		private set{
			_currentGame = value;
			switch (_currentGame) {
				case GameState.Landing:
				enterLanding ();
				break;
			case GameState.Hall:
				enterHall ();
				break;
			case GameState.Room:
				enterRoom ();
				break;
			case GameState.Settlement:
				enterSettlement ();
				break;
			}
		}
	}
	
	private void switchGameState(GameState state){
		currentGame = state;
	}
	
	private void enterLanding(){
		// reset builds the next map first, so the colour index, field of view and initial node
		// read below belong to the new map.
		mapManager.reset ();
		bgManager.reset (mapManager.currentMapColorIndex);
		cameraManager.setTargetView (mapManager.currentMapFieldView);
		cameraManager.switchDefaultNear ();
		roleManager.landingPlanet (mapManager.initNode);
	}
	
	/// <summary>
	/// The hall UI is switched on here as well because enterHall only does so when the map is the
	/// first of its level.
	/// </summary>
	private void showTheHall(){
		currentGame = GameState.Hall;
		uiManager.setHallUIActive (true);
	}
	
	private void enterHall(){
		setPassLevelEffect (false);
		cameraManager.switchGameNear ();
		// Reward checks happen only on the first map of a level, which is when MapManager's
		// paramaterIndex is 0.
		if (mapManager.isFirstMap) {
			uiManager.setHallUIActive (true);
			int rewardSkinId=0;
			if(whetherToLevelReward(ref rewardSkinId)){
				SingleClass<EventDispatcher>.Manage.Dispatch<int>(EventKey.AcquisitionOfNewSkin,rewardSkinId);
				SingleClass<WindowManager>.Manage.createWindow<WCongratulations>(WindowID.Congratulations,obj=>{
					obj.showView(rewardSkinId);
				});
			}
		}
	}
	
	private void enterRoom(){
		uiManager.setRoomUIActive (true);
	}
	
	/// <summary>
	/// Settlement turns on the pass-level effect, and enterHall turns it off again.
	/// </summary>
	private void enterSettlement(){
		setPassLevelEffect (true);
		SoundManager.Manage.playEffectById (2001);
		uiManager.onPassTheMap ();
		SingleClass<WindowManager>.Manage.createWindow<WSettlement>(WindowID.Settlement,obj=>{
			obj.showView(mapManager.currentMapDescribe);
		});
	}
	
	/// <summary>
	/// MapManager advances its map index before Landing is dispatched, so enterLanding builds the
	/// following map.
	/// </summary>
	private void passTheCurrentMap(){
		mapManager.onPassTheMap ();
		uiManager.hideSkip ();
		SingleClass<EventDispatcher>.Manage.Dispatch (EventKey.SwitchGameState, GameState.Landing);
	}

	/// <summary>
	/// Walks the shop rows 1 to Count and stops at the first Level-type skin the user doesn't own
	/// whose obtain value the user's level has reached. For example, at level 5, a row with obtain
	/// 3 that is already owned is skipped, and an unowned row 4 with obtain 5 is returned.
	/// rewardSkinId receives the loop index i.
	/// </summary>
	private bool whetherToLevelReward(ref int rewardSkinId){
		for (int i = 1; i < DataManage.Manage.getTable<ShopData>().table.Count+1; i++) {
			ShopData data = DataManage.Manage.getTable<ShopData>().getData(i);
			if (data.skinType == SkinType.Level && !SingleClass<UserData>.Manage.containsSkin (data.id)) {
				if(SingleClass<UserData>.Manage.level>=data.obtain){
					rewardSkinId=i;
					return true;
				}
			}
		}
		return false;
	}
	
	private void setPassLevelEffect(bool isActive){
		passLevelEffect.SetActive (isActive);
	}
	
	/// <summary>
	/// Opening the shop hides the map, the role and the hall UI and widens the camera to 90.
	/// Closing restores the current map's field of view and the game near setting. ShopAnimation is
	/// created on first use and reused after that.
	/// </summary>
	private void onShopActiveChange(bool active){
		mapManager.gameObject.SetActive (!active);
		roleManager.gameObject.SetActive (!active);
		uiManager.setHallUIActive (!active);
		if (shopAnimation == null) {
			GameObject go = new GameObject ();
			go.name = "shopAnimation";
			shopAnimation = go.AddComponent<ShopAnimation> ();
			shopAnimation.init ();
		}
		shopAnimation.setActive (active, mapManager.levelsCount);
		int view = active ? 90 : mapManager.currentMapFieldView;
		cameraManager.setTargetView (view);
		if (active) {
			cameraManager.switchDefaultNear ();
		} else {
			cameraManager.switchGameNear ();
		}
	}
	
	private void Update () {
		// The Escape key, Android's back button, asks whether to quit.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			OnClickEscape ();
		}
		if (currentGame.Equals (GameState.Hall)) {
			if(Input.GetMouseButtonDown(0)){
				// A click on UI returns from Update early, so refreshTheView is skipped for that
				// frame.
				if(ClickUI.getClickUi(Input.mousePosition)!=null){
					return;
				}
				SingleClass<EventDispatcher>.Manage.Dispatch(EventKey.SwitchGameState,GameState.Room);
			}
		}
		if (currentGame.Equals (GameState.Room)) {
			// In the Room state the camera follows the role each frame before the view is
			// refreshed.
			cameraManager.followTheRole (roleManager.transform.position);
		}
		cameraManager.refreshTheView ();
	}

	private void OnClickEscape(){
		SingleClass<WindowManager>.Manage.createWindow<WQuit>(WindowID.Quit,obj=>{
			obj.showView();
		});
	}

	private void OnExitGame(){
		Application.Quit ();
	}

	/// <summary>
	/// Game data is saved on quit, on pause and on loss of focus, so one exit can save more than
	/// once.
	/// </summary>
	private void OnApplicationQuit(){
		SingleClass<UserData>.Manage.SaveGameConfig ();
	}

	private void OnApplicationPause(bool pause){
		if (pause) {
			SingleClass<UserData>.Manage.SaveGameConfig ();
		}
	}

	private void OnApplicationFocus(bool focus){
		if (!focus) {
			SingleClass<UserData>.Manage.SaveGameConfig ();
		}
	}
}
