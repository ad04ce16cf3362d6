/*
 * Keeps an on/off vibration setting in PlayerPrefs and triggers a native vibration only while it
 * is on.
 */
using UnityEngine;

/// <summary>
/// 振动管理类
/// 振动功能
/// </summary>
public class VibratorManager : SingleClass<VibratorManager>
{
    //振动的状态
    private string PP_VIBRATOR_STATE = "ppVibratorState";

    public bool vibratorState
    {
        get
        {
            // A missing key defaults to 1, so vibration starts enabled; any stored value other
            // than 1 reads as off.
            return PlayerPrefs.GetInt(PP_VIBRATOR_STATE, 1).Equals(1);
        }
        set
        {
            PlayerPrefs.SetInt(PP_VIBRATOR_STATE, value ? 1 : 0);
        }
    }


    public void playVibrator()
    {
        if (vibratorState)
        {
            NativeConnect.Connect.vibrate("30");
        }
    }
}
