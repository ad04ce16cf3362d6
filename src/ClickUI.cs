/*
 * Casts a ray from a screen position through the current EventSystem to tell whether a pointer
 * there is over something and, if so, which object it hit. Both methods build a PointerEventData
 * at that position and call RaycastAll. With no current EventSystem they return false or null
 * instead of throwing.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using System.Collections.Generic;


    public class ClickUI
    {
        public static bool IsPointerOverUIObject(Vector2 screenPosition)
        {
            if (EventSystem.current==null)
            {
                return false;
            }
            PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
            eventDataCurrentPosition.position = screenPosition;
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
            // Any hit from any registered raycaster counts, not only hits on UI graphics.
            return results.Count > 0;
        }


        public static GameObject getClickUi(Vector2 screenPosition)
        {
            if (EventSystem.current==null)
            {
                return null;
            }
            PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
            eventDataCurrentPosition.position = screenPosition;
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
            if (results.Count>0)
            {
                // RaycastAll sorts its hits, so the first entry is the topmost object under the
                // position.
                return results[0].gameObject;
            }
            return null;
        }
    }
