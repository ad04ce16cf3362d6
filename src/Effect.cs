//****************************************************
//					特效
//****************************************************
using System.Collections;
using UnityEngine;

public class Effect : GameObjectItem {

	public Effect() {
	}

	/// <summary>
	/// After 0.5 seconds the effect hands itself back to EffectPool through fallingLeaves, so show
	/// has to be called each time a pooled effect is displayed.
	/// </summary>
	public void show(){
		StartCoroutine (timeToDisappear ());
	}

	private IEnumerator timeToDisappear(){
		yield return new WaitForSeconds (0.5F);
		fallingLeaves ();
	}

	public override void fallingLeaves(){
		EffectPool.Single.doObjectDie (this);
	}
}
