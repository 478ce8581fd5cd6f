/*
 * Holds per-camera rendering settings as plain fields, defaulting to a 2x2 size, aspect 1,
 * identity view matrix and a single-slice 2D texture.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace CALNELIA.Glow
{
    internal abstract class CameraData
    {
        internal bool stereoEnabled;
        internal bool overwriteDescriptor;

        internal int width = 2;
        internal int height = 2;
        internal float aspect = 1.0f;
        internal Matrix4x4 worldToCameraMatrix = Matrix4x4.identity;
        internal TextureDimension overwriteDimension = TextureDimension.Tex2D;
        internal int overwriteVolumeDepth = 1;
    }
}
