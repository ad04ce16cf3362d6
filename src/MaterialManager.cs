//*******************************************
//				材质管理
//*******************************************
using System.Collections.Generic;
using UnityEngine;

public class MaterialManager : SingleClass <MaterialManager>{
	
	private Dictionary<int,Material> _materialDic;

	private Dictionary<int,Material> materialDic{
		get {
			if (_materialDic == null) {
				_materialDic = new Dictionary<int, Material> ();
			}
			return _materialDic;
		}
	}

	/// <summary>
	/// Loads the material named by its id from Map/Materials/ on the first request and caches it;
	/// later calls with the same id return the cached one.
	/// </summary>
	public Material getMaterial(int materialId){
		if (!materialDic.ContainsKey (materialId)) {
			Material mt = SingleClass<ResourcesManage> .Manage.loadAsset<Material> ("Map/Materials/", materialId.ToString ()); 
			materialDic.Add(materialId,mt);
		}
		return materialDic [materialId];
	}
}
