using DG.Tweening;
using UnityEngine;

/// <summary> 背景管理 </summary>
public class BgManager : MonoBehaviour
{
    /// <summary> 默认材质球 </summary>
    private Material ml;
    /// <summary> 复制图片的颜色 </summary>
    private string[] colorHexAry;
    /// <summary> 初始化 </summary>
    public void init()
    {
        ml = SingleClass<ResourcesManage>.Manage.loadAsset<Material>("Map/", "Ml_white");
        colorHexAry = new string[6] { "DA2B2BFF", "EC8700FF", "00C169FF", "104EDFFF", "8400CEFF", "D40076FF" };
    }
    /// <summary> 上一个颜色 </summary>
    private Color lastColor;
    /// <summary> 当前播放的颜色 </summary>
    private Color newColor;
    /// <summary> 重置背景 </summary>
    public void reset(int colorIndex)
    {
        // colorIndex must be 0 to 5, the range of colorHexAry.
        newColor = SingleClass<ColorExtend>.Manage.returnColorFromString(colorHexAry[colorIndex]);
        // Tweens _Color on ml over one second.
        ml.DOColor(newColor,"_Color",1f);
    }
}
