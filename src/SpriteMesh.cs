/*
 * Builds one quad mesh sized and textured from the sprite on a SpriteRenderer, with uv0 and uv1
 * choosing a sub-area of that sprite. Every call rewrites and returns the same Mesh instance, so
 * an earlier result changes when Get runs again.
 */
using UnityEngine;

public class SpriteMesh
{
    private Mesh mesh;

    public SpriteMesh()
    {
        mesh = new Mesh();
    }

    public Mesh Get(SpriteRenderer spriteRenderer, Vector2 size, Vector2 uv0, Vector2 uv1)
    {
        Rect uvRect = default(Rect);
        Vector2 scale = Vector2.one;

        if (spriteRenderer == null){
            return null;
        }
        Sprite sprite = spriteRenderer.sprite;
        if (sprite == null || sprite.texture == null){
            return null;
        }

        Texture2D texture = sprite.texture;
        Rect textureRect = sprite.textureRect;

        // normalised position of the sprite inside its texture
        uvRect.x = textureRect.x / texture.width;
        uvRect.y = textureRect.y / texture.height;
        uvRect.width = textureRect.width / texture.width;
        uvRect.height = textureRect.height / texture.height;

        scale.x = texture.width / textureRect.width;
        scale.y = texture.height / textureRect.height;

        size.x /= scale.x;
        size.y /= scale.y;

        // Together with the step above, this turns size into size × sprite pixels / (2 ×
        // pixelsPerUnit), a half-extent. Example: a 32×32 sprite in a 128×128 texture at 32 pixels
        // per unit with size (1,1) gives scale 4, then 0.25, then 0.5, which makes a 1×1 unit
        // quad.
        size.x *= texture.width / (sprite.pixelsPerUnit * 2f);
        size.y *= texture.height / (sprite.pixelsPerUnit * 2f);

        mesh.vertices = new Vector3[]{
            new Vector3(-size.x, -size.y),
            new Vector3(size.x, -size.y),
            new Vector3(size.x, size.y),
            new Vector3(-size.x, size.y)
        };

        mesh.triangles = new int[]{0, 1, 2, 2, 3, 0};

        Vector2[] uvs = new Vector2[]{
            new Vector2(0f, 0f),
            new Vector2(1f, 0f),
            new Vector2(1f, 1f),
            new Vector2(0f, 1f)
        };

        // uv0 (0,0) and uv1 (1,1) cover the whole sprite rectangle; other values pick a fraction
        // of it.
        float left = uvRect.x + uvRect.width * uv0.x;
        float right = uvRect.x + uvRect.width * uv1.x;
        float bottom = uvRect.y + uvRect.height * uv0.y;
        float top = uvRect.y + uvRect.height * uv1.y;

        uvs[0].x = left;
        uvs[0].y = bottom;
        uvs[1].x = right;
        uvs[1].y = bottom;
        uvs[2].x = right;
        uvs[2].y = top;
        uvs[3].x = left;
        uvs[3].y = top;

        mesh.uv = uvs;
        return mesh;
    }
}
