using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's scenes as the engine would: frames, input and contact messages.</summary>
static class Play
{
    /// <summary>Frame 1 grows the grid and spawns the player; frame 2 starts the player's scripts.</summary>
    public static void Level1(int frames = 2)
    {
        Scenes.Start(7);
        Frames(frames);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.Frame();
    }

    public static WorldGenerator Generator => Scenes.Generator;
    public static Player Player => GameObject.Find("player").GetComponent<Player>();
    public static SpellControl Spells => GameObject.Find("_spellcast").GetComponent<SpellControl>();
    public static Cell Tile(float x, float y) => GameObject.Find("x" + x + "y" + y).GetComponent<Cell>();

    /// <summary>Runs the flood until it has spawned this many enemies, and one frame more to start them.</summary>
    public static simplesearch Enemy(int index = 0)
    {
        Transform folder = GameObject.Find("enemies").transform;
        for (int i = 0; i < 300 && folder.childCount <= index; i++) Host.Frame();
        Host.Frame();
        return folder.GetChild(index).GetComponent<simplesearch>();
    }

    public static void Hit(Component target, Component other)
    {
        target.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other.GetComponent<Collider2D>()));
    }

    /// <summary>Puts the cursor on a world point: the camera over it, the mouse at the screen's centre.</summary>
    public static void Aim(float x, float y)
    {
        Camera.main.transform.position = new Vector3(x, y, -10);
        Input.mousePosition = new Vector3(960, 540, 0);
    }

    public static void Click()
    {
        Input.PressMouseButton(0);
        Host.Frame();
        Input.ReleaseMouseButton(0);
    }

    /// <summary>Presses R until the selected spell is one that is wanted.</summary>
    public static SpellControl.player_spell Roll(Func<SpellControl.player_spell, bool> wanted)
    {
        for (int i = 0; i < 200 && !wanted(Spells.spell_selection); i++)
        {
            Input.PressKey(KeyCode.R);
            Host.Frame();
        }
        return Spells.spell_selection;
    }
}
