/*
 * Plays a one-shot squash-and-stretch wobble on the object's local scale and then removes itself.
 * Two shared eight-key curves cover time 0 to 1 and start and end at 0. They mostly swing in
 * opposite directions, so one axis grows while the other shrinks. Each frame both curve values are
 * multiplied by a deformation coefficient and added to 1. Time then advances by deltaTime times a
 * speed coefficient, and once it passes 1 the component is destroyed.
 */
using UnityEngine;

    public class JellyAnimation : MonoBehaviour
    {
        /// <summary>
        /// The curve is static, so every JellyAnimation shares one curve, built on the first read.
        /// </summary>
        static AnimationCurve _curveX = null;
        AnimationCurve curveX
        {
            get
        {
            if (_curveX==null)
            {
                Keyframe[] keyframes = new Keyframe[8];
                keyframes[0] = new Keyframe(0f, 0f);
                // Every key of both curves gets the tangentMode value held in tangentModeAuto.
                keyframes[0].tangentMode = tangentModeAuto;
                keyframes[1] = new Keyframe(0.17f, 0.1f);
                keyframes[1].tangentMode = tangentModeAuto;
                keyframes[2] = new Keyframe(0.33f, -0.4f);
                keyframes[2].tangentMode = tangentModeAuto;
                keyframes[3] = new Keyframe(0.5f, 0.1f);
                keyframes[3].tangentMode = tangentModeAuto;
                keyframes[4] = new Keyframe(0.67f, -0.2f);
                keyframes[4].tangentMode = tangentModeAuto;
                keyframes[5] = new Keyframe(0.75f, 0.1f);
                keyframes[5].tangentMode = tangentModeAuto;
                keyframes[6] = new Keyframe(0.83f, -0.15f);
                keyframes[6].tangentMode = tangentModeAuto;
                keyframes[7] = new Keyframe(1f, 0f);
                keyframes[7].tangentMode = tangentModeAuto;
                
                _curveX = new AnimationCurve(keyframes);
            }
            return _curveX;
        } 
        }

        static AnimationCurve _curveY = null;
        AnimationCurve curveY
        {
            get
        {
            if (_curveY==null)
            {
                Keyframe[] keyframes = new Keyframe[8];
                keyframes[0] = new Keyframe(0f, 0f);
                keyframes[0].tangentMode = tangentModeAuto;
                keyframes[1] = new Keyframe(0.17f, -0.4f);
                keyframes[1].tangentMode = tangentModeAuto;
                // At time 0.33 the X curve is -0.4 and Y is 0.1. In 2D mode with coefficient 0.5
                // this gives a scale of 0.8 by 1.05.
                keyframes[2] = new Keyframe(0.33f, 0.1f);
                keyframes[2].tangentMode = tangentModeAuto;
                keyframes[3] = new Keyframe(0.5f, -0.4f);
                keyframes[3].tangentMode = tangentModeAuto;
                keyframes[4] = new Keyframe(0.67f, 0.1f);
                keyframes[4].tangentMode = tangentModeAuto;
                keyframes[5] = new Keyframe(0.75f, -0.15f);
                keyframes[5].tangentMode = tangentModeAuto;
                keyframes[6] = new Keyframe(0.83f, 0.1f);
                keyframes[6].tangentMode = tangentModeAuto;
                keyframes[7] = new Keyframe(1f, 0f);
                keyframes[7].tangentMode = tangentModeAuto;

                _curveY = new AnimationCurve(keyframes);
            }
            return _curveY;
        }
        }

        /// <summary>
        /// Curve time runs from 0, and the animation ends once it passes 1.
        /// </summary>
        private float runTime = 0;

        void Start()
        {
            runTime = 0;
        }

        public bool is2D = false;

        /// <summary>
        /// This value is read only while a curve is first built, and the curves are static, so
        /// changing it later has no effect.
        /// </summary>
        int tangentModeAuto = 10;
      

        public float deformationCoefficient = 0.2f;
      
        /// <summary>
        /// At 3 the wobble lasts about a third of a second; in 2D mode TimeCoefficient_2d of 1
        /// gives about one second.
        /// </summary>
        public float timeCoefficient = 3;

        public float deformationCoefficient_2d = 0.5f;

        public float TimeCoefficient_2d = 1;

        void Update()
        {
            if (is2D) {
                // The scale is set outright around 1, so any scale the object had before is
                // replaced while the animation runs.
                float newx = 1 + curveX.Evaluate(runTime) * deformationCoefficient_2d;
                float newy = 1 + curveY.Evaluate(runTime) * deformationCoefficient_2d;
                transform.localScale = new Vector3(newx, newy, 1);
                runTime += Time.deltaTime * TimeCoefficient_2d;
            }else {
                float newx = 1 + curveX.Evaluate(runTime) * deformationCoefficient;
                float newy = 1 + curveY.Evaluate(runTime) * deformationCoefficient;
                // In 3D mode the second curve drives Z, and the Y scale stays at 1.
                transform.localScale = new Vector3(newx, 1, newy);
                runTime += Time.deltaTime * timeCoefficient;
            }

            if (runTime > 1)
            {
                // Destroy(this) removes only this component; the GameObject and its last scale
                // remain.
                Destroy(this);

            }
        }


    }
