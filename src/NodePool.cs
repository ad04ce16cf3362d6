//*************************************************
//					节点池
//*************************************************
using UnityEngine;

public class NodePool : GameObjectManage<Node>{

	private static NodePool _Single = null;
	
	public NodePool() {

	}

	/// <summary>
	/// Created on the first read of Single and kept from then on, so all nodes share one pool.
	/// </summary>
	public static NodePool Single{
		get {
			if (_Single == null) {
				_Single=new NodePool();
			}
			return _Single;
		}
	}

	public override Node createObject(int typeIndex){
		return base.createObject (typeIndex);
	}
	
	protected override GameObject onNeedLoadNewPrefab(int typeIndex){
		// The prefab name comes from the type index: typeIndex 2 loads "Node_2" from the Map/
		// folder.
		string abName = string.Format ("Node_{0:D}", typeIndex);
		return SingleClass<ResourcesManage> .Manage.loadAsset<GameObject>("Map/", abName);
	}
	
	protected override Node onNeedCreateNewObject(int typeIndex){
		GameObject go = getNewObject (typeIndex);
		// Adds a Node component to each newly instantiated node object.
		return go.AddComponent<Node> ();
	}
	
	public override void doObjectDie(Node t){
		// Passes the finished node to the base pool's objectIntoCemetery.
		objectIntoCemetery (t);
	}
}
