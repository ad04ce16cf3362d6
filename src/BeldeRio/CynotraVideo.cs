namespace BeldeRio
{
	/// <summary>
	/// Plain data holder for one rewarded video ad, filled from the native object and copied back
	/// to it by Utils. Every field, sizes included, is kept as a string exactly as the native side
	/// returns it.
	/// </summary>
	public class CynotraVideo : AdBase 
	{
		//广告位id
		private string placementId;
		//标题
		private string title;
		//ICON图标URL(小图，在广告条上或其他展示形式显示)
		private string iconImg;
		//ICON图标的宽度（单位为像素px）
		private string iconWidth;
		//ICON图标的高度（单位为像素px）
		private string iconHeight;
		//下载链接
		private string linkUrl;
		//视频URL（仅供展示，请勿缓存到本地，再另用SDK）
		private string videoUrl;
		//前贴片视频播放时间
		private string videoTime;
		//视频片段的宽度
		private string videoWidth;
		//视频片段的高度
		private string videoHeight;
		//视频缓存到本地后的本地地址
		private string localCacheUrl;

		/// <summary>
		/// Needs a parameterless constructor because Utils creates an empty instance and then fills
		/// it through the setters.
		/// </summary>
		public CynotraVideo () {}

		/// <summary>
		/// 获取广告位ID
		/// </summary>
		public string getPlacementId () {
			return placementId;
		}
	
		/// <summary>
		/// 设置广告位ID
		/// </summary>
		public void setPlacementId(string value) {
			this.placementId = value;
		}

		/// <summary>
		/// 获取视频本地URL
		/// </summary>
		public string getLocalCacheUrl () {
			return localCacheUrl;
		}
	
		/// <summary>
		/// 设置视频本地URL
		/// </summary>
		public void setLocalCacheUrl(string value) {
			this.localCacheUrl = value;
		}

		/// <summary>
		/// 获取素材标题
		/// </summary>
		public string getTitle () {
			return title;
		}
	
		/// <summary>
		/// 设置素材标题
		/// </summary>
		public void setTitle(string value) {
			this.title = value;
		}
	
		/// <summary>
		/// 获取ICON图标URL
		/// </summary>
		public string getIconImg () {
			return iconImg;
		}
	
		/// <summary>
		/// 设置ICON图标URL
		/// </summary>
		public void setIconImg(string value) {
			this.iconImg = value;
		}
	
		/// <summary>
		/// 获取iconWidth图标宽度（单位为像素px）
		/// </summary>
		public string getIconWidth() {
			return iconWidth;
		}
	
		/// <summary>
		/// 设置iconWidth图标宽度（单位为像素px）
		/// </summary>
		public void setIconWidth(string value) {
			this.iconWidth = value;
		}
	
		/// <summary>
		/// 获取iconHeight图标高度（单位为像素px）
		/// </summary>
		public string getIconHeight() {
			return iconHeight;
		}
	
		/// <summary>
		/// 设置iconHeight图标高度（单位为像素px）
		/// </summary>
		public void setIconHeight(string value) {
			this.iconHeight = value;
		}

		/// <summary>
		/// 获取linkUrl下载链接
		/// </summary>
		public string getLinkUrl() {
			return linkUrl;
		}

		/// <summary>
		/// 设置linkUrl下载链接
		/// </summary>
		public void setLinkUrl(string value) {
			this.linkUrl = value;
		}

		/// <summary>
		/// 获取视频播放时间
		/// </summary>
		public string getVideoTime() {
			return videoTime;
		}
	
		/// <summary>
		/// 设置视频播放时间
		/// </summary>
		public void setVideoTime(string value) {
			this.videoTime = value;
		}
	
		/// <summary>
		/// 获取视频片段的宽度
		/// </summary>
		public string getVideoWidth() {
			return videoWidth;
		}
	
		/// <summary>
		/// 设置视频片段的宽度
		/// </summary>
		public void setVideoWidth(string value) {
			this.videoWidth = value;
		}
	
		/// <summary>
		/// 获取视频片段的高度
		/// </summary>
		public string getVideoHeight() {
			return videoHeight;
		}
	
		/// <summary>
		/// 设置视频片段的高度
		/// </summary>
		public void setVideoHeight(string value) {
			this.videoHeight = value;
		}

		/// <summary>
		/// 获取视频地址
		/// </summary>
		public string getVideoUrl () {
			// Per the field's note, this URL is for display only and must not be cached locally
			// for reuse.
			return videoUrl;
		}

		/// <summary>
		/// 设置视频地址
		/// </summary>
		public void setVideoUrl (string value) {
			this.videoUrl = value;
		}

		/// <summary>
		/// 钩子方法，为检测数据封装，无需调用
		/// </summary>
		public string toString() {
			// Lists the fields for logging, but localCacheUrl is not part of the output.
			return "CynotraVideo [ placementId = " + placementId + ",title = " + title + ",iconImg = " + iconImg + ",iconWidth = " + iconWidth + ",iconHeight = " + iconHeight + ",linkUrl = " + linkUrl + ",videoUrl = " + videoUrl + ",videoTime = " + videoTime + ",videoWidth = " + videoWidth + ",videoHeight = " + videoHeight + " ]";
		}
	}
}
