using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Loads "Level 1", lets the scripts generate it, and prints the level and the generator's debug
/// texts. Usage: Example [seed]
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Scenes.Start(args.Length > 0 ? int.Parse(args[0]) : (int?)null);
        if (!Scenes.Generate())
        {
            Console.WriteLine("the level did not finish generating");
            return 1;
        }
        Console.Write(Map());
        WorldGenerator wg = Scenes.Generator;
        foreach (UnityEngine.UI.Text t in new[] { wg.status, wg.cellc, wg.roomc, wg.roomc1, wg.roomc2, wg.roomc3, wg.roomc4, wg.enemyspawns, wg.traderstatus, wg.floordisplay })
        {
            Console.WriteLine(t.text);
        }
        return 0;
    }

    /// <summary>One character a tile: # wall, + edge, . open; @ player, X exit, e enemy, * torch, $ trader.</summary>
    static string Map()
    {
        WorldGenerator wg = Scenes.Generator;
        int w = wg.gg.w, h = wg.gg.h;
        var rows = new char[h + 1][];
        for (int y = 0; y <= h; y++)
        {
            rows[y] = new char[w + 1];
            for (int x = 0; x <= w; x++)
            {
                GameObject tile = GameObject.Find("x" + x + "y" + y);
                Color c = tile.GetComponent<SpriteRenderer>().color;
                rows[y][x] = tile.GetComponent<StoreManager>() != null ? '$' : c == Color.black ? '#' : c == Color.gray ? '+' : '.';
            }
        }
        foreach (GameObject folder in new[] { wg.gtq.a1, wg.gtq.a2, wg.gtq.a3, wg.gtq.a4, wg.gtq.brdr, wg.gg.parent })
        {
            for (int i = 0; i < folder.transform.childCount; i++)
            {
                Transform t = folder.transform.GetChild(i);
                if (t.gameObject.name == "torchlight(Clone)") Mark(rows, t.position, '*');
            }
        }
        Transform enemies = wg.sm.parent_folder.transform;
        for (int i = 0; i < enemies.childCount; i++) Mark(rows, enemies.GetChild(i).position, 'e');
        Mark(rows, GameObject.Find("exit").transform.position, 'X');
        Mark(rows, GameObject.Find("player").transform.position, '@');
        var text = new StringBuilder();
        for (int y = h; y >= 0; y--) text.Append(rows[y]).Append('\n');
        return text.ToString();
    }

    static void Mark(char[][] rows, Vector3 at, char mark)
    {
        int x = Mathf.RoundToInt(at.x), y = Mathf.RoundToInt(at.y);
        if (y >= 0 && y < rows.Length && x >= 0 && x < rows[y].Length) rows[y][x] = mark;
    }
}
