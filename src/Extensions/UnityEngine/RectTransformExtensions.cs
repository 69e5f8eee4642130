/*
 * Extension setters that change one component of a RectTransform's offsetMin, offsetMax or
 * anchoredPosition and keep the other component, so a single margin or coordinate can be adjusted.
 */
using UnityEngine;

namespace Extensions.UnityEngine
{
    public static class RectTransformExtensions
    {
        /// <summary>
        /// offsetMin is the lower-left corner's offset from its anchors, so the bottom margin is
        /// its y and the left margin its x.
        /// </summary>
        public static void SetBottomMargin(this RectTransform rt, float bottom)
        {
            rt.offsetMin = new Vector2(rt.offsetMin.x, bottom);
        }

        public static void SetLeftMargin(this RectTransform rt, float left)
        {
            rt.offsetMin = new Vector2(left, rt.offsetMin.y);
        }

        /// <summary>
        /// offsetMax is the upper-right corner's offset from its anchors; the value is stored as
        /// given, with no sign change.
        /// </summary>
        public static void SetRightMargin(this RectTransform rt, float right)
        {
            rt.offsetMax = new Vector2(right, rt.offsetMax.y);
        }

        public static void SetTopMargin(this RectTransform rt, float top)
        {
            rt.offsetMax = new Vector2(rt.offsetMax.x, top);
        }

        public static void SetPosX(this RectTransform rt, float posX)
        {
            rt.anchoredPosition = new Vector2(posX, rt.anchoredPosition.y);
        }

        public static void SetPosY(this RectTransform rt, float posY)
        {
            rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, posY);
        }
    }
}
