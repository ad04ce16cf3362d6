//*************************************************
//					地图池
//*************************************************
using UnityEngine;

public class MapPool : GameObjectManage<Map>{

	private static MapPool _Single = null;
	
	public MapPool() {
		
	}

	/// <summary>
	/// Created on the first read of Single and kept from then on, so every map comes from one
	/// shared pool.
	/// </summary>
	public static MapPool Single{
		get {
			if (_Single == null) {
				_Single=new MapPool();
			}
			return _Single;
		}
	}

	public override Map createObject(int typeIndex){
		return base.createObject (typeIndex);
	}
	
	protected override GameObject onNeedLoadNewPrefab(int typeIndex){
		// typeIndex is not used here, so every map is built from the same Map prefab.
		return SingleClass<ResourcesManage>.Manage.loadAsset<GameObject> ("Map/", "Map");
	}
	
	protected override Map onNeedCreateNewObject(int typeIndex){
		GameObject go = getNewObject (typeIndex);
		// Adds the Map component to each newly instantiated object.
		return go.AddComponent<Map> ();
	}
	
	public override void doObjectDie(Map t){
		objectIntoCemetery (t);
	}
}
