/*
 * Measures frames per second over intervals of fpsMeasuringDelta seconds and draws the latest
 * value as a large label in the top-left corner. It also sets the target frame rate to 60 when it
 * starts.
 */
using UnityEngine;

public class OnFPS : MonoBehaviour
{

    private float timePassed;

    private int m_FrameCount = 0;

    private float m_FPS = 0f;
    /// <summary>
    /// FPS刷新间隔
    /// </summary>
    public float fpsMeasuringDelta = 1.0f;

    /// <summary>
    /// 是否刷新
    /// </summary>
    public bool isRunning = true;

    GUIStyle labelStyle = new GUIStyle();

    void Start()
    {
        timePassed = 0.0f;
        labelStyle.fontSize = 50;
        Application.targetFrameRate = 60;
    }

    void Update()
    {
        if (isRunning)
        {
            m_FrameCount = m_FrameCount + 1;
            timePassed = timePassed + Time.deltaTime;

            if (timePassed > fpsMeasuringDelta)
            {
                // The value is the average over the interval: for example, 62 frames in 1.03 s
                // gives about 60.2. Both counters then restart.
                m_FPS = m_FrameCount / timePassed;

                timePassed = 0.0f;
                m_FrameCount = 0;
            }
        }
    }

    void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 1000, 1000), "FPS:" + m_FPS, labelStyle);
    }
}
