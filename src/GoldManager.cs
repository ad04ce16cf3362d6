//**********************************************
//					金币管理
//**********************************************
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GoldManager : SingletonManage<GoldManager> {

	private Text goldText;
	private GoldEffect goldEffect;
	private bool isShowEffect;
	private bool isGoldNumChange;
	/// <summary>
	/// Holds the gold amount currently shown while it moves toward goldNum; both the stepped count
	/// and the lerp in Update write to it.
	/// </summary>
	private float goldStartNum;
	/// <summary>
	/// Lerp progress for the count after the coin effect, reset to 0 once it passes 1.
	/// </summary>
	private float t;
	
	/// <summary>
	/// Must run before either onGoldChange, because it finds the text and builds GoldEffect. The
	/// coins' target is the Gold position plus its Image offset.
	/// </summary>
	public void init(){
		goldText = transform.Find ("Gold/Text").GetComponent<Text> ();
		goldText.text = goldNum + string.Empty;
		Transform effectTm = transform.Find ("Effect");
		Vector2 goldPos = transform.Find ("Gold").localPosition+transform.Find("Gold/Image").localPosition;
		goldEffect = new GoldEffect (effectTm, goldPos, onEffectEnd);
	}
	/// <summary>
	/// Raises the gold change event.(Variety without effect) 货币变化事件(无特效的种类)
	/// </summary>
	/// <param name="difference">Difference.</param>
	public void onGoldChange(int difference){
		// The old value is read before UserData applies the change, so dValue is the change
		// actually made.
		goldStartNum = goldNum;
		SingleClass<UserData>.Manage.onGoldChange (difference);
		int dValue = (int)(goldNum - goldStartNum);
		// A count still running is stopped, so two never raise the shown value together.
		StopAllCoroutines ();
		StartCoroutine (doGradient (dValue));
	}

	/// <summary>
	/// Counts the display up one unit per step over 0.5 seconds in total: a dValue of 10 waits 0.05
	/// s per step. When dValue is 0 or negative, the loop doesn't run and the text goes straight to
	/// the final amount.
	/// </summary>
	private IEnumerator doGradient(int dValue){
		float total = 0.5f;
		float seconds = total / dValue;
		for (int i = 0; i < dValue; i++) {
			goldStartNum++;
			goldText.text=goldStartNum+string.Empty; 
			yield return new WaitForSeconds(seconds);
		}
		goldText.text = goldNum + string.Empty;
	}
	/// <summary>
	/// Raises the gold change event.
	/// </summary>
	/// <param name="difference">Difference.</param>
	/// <param name="startPos">Start position.</param>
	public void onGoldChange(int difference,Vector2 startPos){
		// The coin version applies the change at once, but the shown number starts moving only
		// when onEffectEnd sets isGoldNumChange.
		goldStartNum = goldNum;
		SingleClass<UserData>.Manage.onGoldChange (difference);
		goldEffect.showEffect (startPos);
		isShowEffect = true;
	}
	
	/// <summary>
	/// Called at most once per showEffect, when the first coin finishes, because GoldEffect clears
	/// isCanCallBack on the first call.
	/// </summary>
	private void onEffectEnd(){
		isShowEffect = false;
		isGoldNumChange = true;
	}
	
	public int goldNum{
		get{
			return SingleClass<UserData>.Manage.gold;
		}
	}

	private void Update() {
		// The coins are moved only while one of these two flags is set.
		if (isShowEffect || isGoldNumChange) {
			goldEffect.updateMove ();
			if(isGoldNumChange){
				// t rises by 2 per second, so the count finishes after about 0.5 s. Because
				// goldStartNum is also the lerp's start each frame, it closes the gap faster than
				// a straight line would.
				t += Time.deltaTime * 2.0f; 
				goldStartNum = Mathf.Lerp(goldStartNum, goldNum, t); 
				goldText.text = (int)goldStartNum + string.Empty; 
				if (t > 1.0f) {
					t = 0.0f;
					isGoldNumChange=false;
				}
			}
		}
	}
	//金币效果
	private class GoldEffect{
		/// <summary>
		/// Starts at 1, so the default value of _goldState matches none of these states until
		/// doMove runs.
		/// </summary>
		public enum GoldState{ 
			FirstMove=1,
			SecondMove=2,
			EndMove=3
		}

		private GoldEffectItem[] goldAry;
		private Action endMoveCallBack;
		private int goldEndMoveCount;
		private bool isCanCallBack;
		private Transform goldEffectTm;
		
		/// <summary>
		/// Child 0 of the effect transform becomes the first coin, and five copies of it are added,
		/// for six coins.
		/// </summary>
		public GoldEffect(Transform tm,Vector2 targetPos,Action endMoveCallBack){
			goldEffectTm = tm;
			GameObject go = goldEffectTm.GetChild (0).gameObject;
			GoldEffectItem goldItem = null;
			goldAry = new GoldEffectItem[6];
			for (int i = 0; i < goldAry.Length; i++) {
				GameObject goldGo=null;
				if(i==0){
					goldGo=go;
				}else{
					goldGo=GameObject.Instantiate(go);
					goldGo.transform.SetParent(goldEffectTm,false);
				}
				goldItem=new GoldEffectItem(goldGo.transform as RectTransform,i,targetPos,onGoldEndMove);
				goldAry[i]=goldItem;
			}
			this.endMoveCallBack = endMoveCallBack;
		}
		
		public void showEffect(Vector2 startPos){
			// Each show resets the count to six and lets only the first coin's arrival invoke
			// endMoveCallBack.
			goldEndMoveCount = goldAry.Length;
			for (int i = 0; i < goldAry.Length; i++) {
				goldAry[i].doMove(startPos);
			}
			isCanCallBack = true;
			goldEffectTm.gameObject.SetActive (true);
		}
		
		public void updateMove(){
			for (int i = 0; i < goldAry.Length; i++) {
				goldAry[i].updateMove();
			}
		}
		
		private void onGoldEndMove(){
			goldEndMoveCount--;
			if (endMoveCallBack != null && isCanCallBack) {
				isCanCallBack = false;
				endMoveCallBack.Invoke();
			}
			// The effect container is hidden once all six coins have reported their end.
			if (goldEndMoveCount <= 0) {
				goldEffectTm.gameObject.SetActive (false);
			}
		}

		private class GoldEffectItem{
			
			private RectTransform goldRTm;
			private Vector2 inCirclePos;
			private Vector2 targetPos;
			private float distance;
			
			private Vector2 firstEndPos;
			private Vector2 secondEndPoint;
			private float secondMoveTime;
			
			private float moveSpeed;
			
			private Action onMoveEndCallBack;
			private float endTime;
			private GoldState _goldState;
			/// <summary>
			/// The first leg moves each coin out onto a circle of radius 100 around the start
			/// point.
			/// </summary>
			private float r=100;
			private float firstMoveTime=2;
			
			public GoldEffectItem(RectTransform rTm,int index,Vector2 endPos,Action onMoveEndCallBack){
				goldRTm = rTm;
				// Coins are spaced 60 degrees apart, at -30, 30, 90, 150, 210 and 270 degrees.
				// Index 2 at 90 degrees gets an offset of (0, 100).
				int angle=index*60-30; 
				inCirclePos.x=r*Mathf.Cos(angle*Mathf.PI/180.0f); 
				inCirclePos.y=r*Mathf.Sin(angle*Mathf.PI/180.0f); 
				// Index 0 gets 2 and index 5 gets 4.5, in steps of 0.5.
				secondMoveTime=index*0.5f+2;
				secondEndPoint=endPos;
				this.onMoveEndCallBack=onMoveEndCallBack;
			}

			private GoldState goldState{
				get {
					return _goldState;
				}
				// The side effects run before _goldState is stored. Setting EndMove calls back
				// each time it is set, and updateMove keeps that to once by skipping coins already
				// in EndMove.
				set{
					switch (value) {
						case GoldState.EndMove:
						if(onMoveEndCallBack!=null){
							onMoveEndCallBack();
						}
						break;
						case GoldState.FirstMove:
						this.goldRTm.localScale=Vector3.one;
						firstEndPos=this.goldRTm.anchoredPosition+inCirclePos;
						setMoveData(this.goldRTm.anchoredPosition,firstEndPos,firstMoveTime);
						break;
						case GoldState.SecondMove:
						// The second leg starts from the circle point moved by an integer offset
						// from -40 to 39 on each axis.
						Vector3 pos = firstEndPos+new Vector2(UnityEngine.Random.Range(-40,40),UnityEngine.Random.Range(-40,40));
						setMoveData(pos,secondEndPoint,secondMoveTime);
						break;
					}
					_goldState = value;
				}
			}
			
			public void doMove(Vector2 startPos){
				// Sets a real-time deadline from both times combined. If a coin hasn't arrived by
				// then, updateMove forces EndMove.
				this.endTime=Time.realtimeSinceStartup+firstMoveTime+secondMoveTime;
				this.goldRTm.anchoredPosition=startPos;
				goldState = GoldState.FirstMove;
			}
			
			public void updateMove(){
				if (!goldState.Equals (GoldState.EndMove)) {
					float dis=Vector2.Distance(goldRTm.anchoredPosition,targetPos);
					// A coin within 0.1 units of its target counts as arrived and moves to its
					// next state.
					if(dis<=0.1f){
						if(goldState.Equals(GoldState.FirstMove)){
							goldState=GoldState.SecondMove;
						}else{
							goldState=GoldState.EndMove;
						}
					}else{
						goldRTm.anchoredPosition=Vector2.MoveTowards(goldRTm.anchoredPosition,targetPos,moveSpeed*Time.deltaTime);
					}
					if(endTime<Time.realtimeSinceStartup){
						goldState=GoldState.EndMove;
					}
				}
			}

			/// <summary>
			/// Speed is distance times playSpeed, so a leg takes 1/playSpeed seconds. A leg of 100
			/// units with a firstMoveTime of 2 runs at 200 units per second and lasts 0.5 s.
			/// </summary>
			private void setMoveData(Vector2 startPos,Vector2 endPos,float playSpeed){
				goldRTm.anchoredPosition = startPos;
				targetPos = endPos;
				distance = Vector2.Distance (startPos, endPos);
				moveSpeed = distance * playSpeed;
			}
		}
	}
}
