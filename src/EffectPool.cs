//***********************************************
//					特效池
//***********************************************
using UnityEngine;

public class EffectPool : GameObjectManage<Effect> {
	
	/// <summary>
	/// Created on the first read of Single and kept from then on, so every effect is created by and
	/// returned to the same pool.
	/// </summary>
	private static EffectPool _Single = null;
	
	public EffectPool() {
		
	}

	public static EffectPool Single{
		get {
			if (_Single == null) {
				_Single=new EffectPool();
			}
			return _Single;
		}
	}

	public override Effect createObject(int typeIndex){
		return base.createObject (typeIndex);
	}
	
	protected override GameObject onNeedLoadNewPrefab(int typeIndex){
		// The prefab name comes from the type index: typeIndex 3 gives "Effect_3", which is loaded
		// from the Effects/ folder.
		string abName = string.Format ("Effect_{0:D}", typeIndex);
		return SingleClass<ResourcesManage> .Manage.loadAsset<GameObject> ("Effects/", abName);
	}
	
	protected override Effect onNeedCreateNewObject(int typeIndex){
		GameObject go = getNewObject (typeIndex);
		// A fresh Effect component is added to each newly made GameObject, so pooled objects carry
		// the Effect script.
		return go.AddComponent<Effect> ();
	}
	
	public override void doObjectDie(Effect t){
		// Passes the finished effect to the base pool's objectIntoCemetery.
		objectIntoCemetery (t);
	}
}
