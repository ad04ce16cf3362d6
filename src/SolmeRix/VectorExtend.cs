/*
 * Provides a helper that offsets a point on the horizontal XZ plane by a distance at a given
 * angle, leaving Y unchanged.
 */
using UnityEngine;
namespace SolmeRix
{
    public class VectorExtend : SingleClass<VectorExtend>
    {

        public VectorExtend()
        {

        }

        /// <summary>
        /// 三维坐标系,以startPoint为起点,angle为夹角,distance为固定距离,计算的相对角度的坐标点
        /// 注意:该算法由y轴计算
        /// </summary>
        /// <param name="startPoint">起点</param>
        /// <param name="angle">相对角度</param>
        /// <param name="distance">固定距离</param>
        /// <returns></returns>
        public Vector3 getRelativePoint(Vector3 startPoint, float angle, float distance)
        {
            // The angle is in degrees, measured from +X toward +Z: 0 gives an offset of (distance,
            // 0, 0), and 90 gives about (0, 0, distance).
            float perpendicularX = distance * Mathf.Cos(angle * Mathf.PI / 180);
            float perpendicularZ = distance * Mathf.Sin(angle * Mathf.PI / 180);
            Vector3 relativePoint = startPoint + new Vector3(perpendicularX, 0, perpendicularZ);
            return relativePoint;
        }
    }
}
