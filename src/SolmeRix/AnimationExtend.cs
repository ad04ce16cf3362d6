/*
 * Plays legacy Animation clips forward or backward and runs a callback once the clip stops, using
 * a coroutine on the shared AllManage singleton. While a wait runs, isPlaying shows a full-screen
 * transparent shade that catches UI raycasts and so blocks clicks. Only one wait runs at a time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace SolmeRix
{
    public class AnimationExtend: BaseManage<AnimationExtend>
    {

        bool _isPlaying;
        bool isPlaying
        {
            get
            {
                return _isPlaying;
            }
            set
            {
                _isPlaying = value;
                // Setting the flag shows or hides the shade, creating the shade on first use.
                shadeGo.SetActive(_isPlaying);
            }
        }


        GameObject _shadeGo;
        GameObject shadeGo
        {
            get
            {
                //默认创建为不可看见
                if (_shadeGo == null)
                {

                    _shadeGo = new GameObject("WindowShade");
                    // Requires DQGame/GameCanvas to exist when the shade is first created.
                    Transform canvasTransform = GameObject.Find("DQGame/GameCanvas").transform;
                    _shadeGo.transform.SetParent(canvasTransform);
                    Image image = _shadeGo.AddComponent<Image>();
                    // The shade is fully transparent but, as an Image, is still a raycast target.
                    image.color = new Color(1, 1, 1, 0);
                    RectTransform rtm = _shadeGo.GetComponent<RectTransform>();
                    // Anchors of 0 to 1 with zero offsets stretch the shade over the whole canvas.
                    rtm.anchorMin = Vector2.zero;
                    rtm.anchorMax = Vector2.one;
                    rtm.offsetMax = Vector2.zero;
                    rtm.offsetMin = Vector2.zero;

                }
                return _shadeGo;
            }
        }


        public void playAnimation(Animation anm, string clip, System.Action callBack = null)
        {
            anm[clip].normalizedTime = 0;
            anm[clip].speed = 1;
            anm.Play(clip);
            waitForTheAnimationToFinish(anm, callBack);
        }

        public void reversePlayAnimation(Animation anm, string clip, System.Action callBack = null)
        {
            // Starting at the end with speed -1 runs the clip backwards to its start.
            anm[clip].normalizedTime = 1;
            anm[clip].speed = -1;
            anm.Play(clip);
            waitForTheAnimationToFinish(anm, callBack);
        }

        void waitForTheAnimationToFinish(Animation anm, System.Action callBack)
        {
            // If a wait is already running, no coroutine starts and this callBack is never called.
            if (isPlaying)
                return;
            StartCoroutine(updateAnimation(anm, callBack));
        }



        IEnumerator updateAnimation(Animation anm, System.Action callBack)
        {
            isPlaying = true;
            while (anm.isPlaying)
            {
                //每帧都播放动画,直到动画结束
                yield return null;
            }

            // The callback runs before isPlaying clears, so a clip started from inside the
            // callback gets no wait and no callback of its own.
            if (callBack != null)
                callBack();
            isPlaying = false;
        }
    }


    }
