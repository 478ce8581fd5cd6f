// Stand-in for the 2D lighting package (namespace FunkyCode), not the package itself: its
// components only hold the values that the scripts set; no light or shadow is drawn.
using UnityEngine;

namespace FunkyCode
{
    public class Light2D : MonoBehaviour
    {
        public enum WhenInsideCollider { Ignore }

        public Color color = Color.white;
        public float lightStrength;
        public float falloff;
        public WhenInsideCollider whenInsideCollider;
    }

    public class LightCollider2D : MonoBehaviour
    {
        public enum ShadowType { Collider2D }

        public ShadowType shadowType;
    }

    public class LightFlicker : MonoBehaviour
    {
        public float flickersPerSecond;
        public float flickerRangeMin;
        public float flickerRangeMax;
    }

    public class LightCycle : MonoBehaviour
    {
        public float time;
    }

    public static class LightingManager2D
    {
        /// <summary>Nothing is lit, so there is nothing to bring up to date.</summary>
        public static void ForceUpdate() { }
    }
}
