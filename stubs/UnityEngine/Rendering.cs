// Stand-in for the Unity engine's rendering enum that src/ names (not the engine itself).
namespace UnityEngine.Rendering
{
    public enum TextureDimension { Tex2D }
}
