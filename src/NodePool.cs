//*************************************************
//					节点池
//*************************************************
using UnityEngine;

public class NodePool : GameObjectManage<Node>{

	private static NodePool _Single = null;
	
	public NodePool() {

	}

	public static NodePool Single{
		get {
			// Created lazily on first access with no locking, which assumes only the main thread
			// reads it.
			if (_Single == null) {
				_Single=new NodePool();
			}
			return _Single;
		}
	}

	public override Node createObject(int typeIndex){
		Node t = base.createObject (typeIndex);
		return t;
	}
	
	protected override GameObject onNeedLoadNewPrefab(int typeIndex){
		// Node type 2 loads the prefab "Node_2" from the Map folder.
		string abName = string.Format ("Node_{0:D}", typeIndex);
		GameObject go = SingleClass<ResourcesManage> .Manage.loadAsset<GameObject>("Map/", abName);
		return go;
	}
	
	protected override Node onNeedCreateNewObject(int typeIndex){
		GameObject go = getNewObject (typeIndex);
		// A new Node component is added to each created instance.
		Node t = go.AddComponent<Node> ();
		return t;
	}
	
	public override void doObjectDie(Node t){
		objectIntoCemetery (t);
	}
}
