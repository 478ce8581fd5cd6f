/*
 * Covers the rules and branches under the job tests: rerolls, death, refused casts, spell rolls,
 * fluids and emitters, burning and slowing, xp for kills, stat overrides and how enemies learn
 * where to chase. Every test loads level 1 through Play.Level1, then drives frames, input and
 * contact messages through Play and reads state off the scripts. The Chase helper measures how far
 * one frame moves an enemy.
 */
using System;
using FunkyCode;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void TheLevelRerollsWhenTheCaveIsTooSmallOrTheExitIsNotReached()
    {
        // Each spoiler is applied after the first frame: a grid height of 400, or an exit moved
        // off the grid to (−9,−9). Either one must show the reroll status and bring in a new
        // generator within 1000 frames.
        foreach (Action<WorldGenerator> spoil in new Action<WorldGenerator>[] { wg => wg.gg.h = 400, wg => wg.exitpos = new Vector2(-9, -9) })
        {
            Play.Level1(1);
            WorldGenerator wg = Play.Generator;
            spoil(wg);
            for (int i = 0; i < 1000 && GameObject.Find("_Generator") == wg.gameObject; i++) Host.Frame();
            Assert.Equal("Please Wait. Rerolling Map", wg.status.text);
            Assert.NotSame(wg, Play.Generator);
        }
    }

    [Fact]
    public void AtZeroHpLevel1LoadsAgainWithoutThePlayerAndUI()
    {
        Play.Level1();
        simplesearch enemy = Play.Enemy();
        Player player = Play.Player;
        GameObject generator = GameObject.Find("_Generator"), ui = GameObject.Find("_mainUI");
        // hp is set just above zero and the player is hit until it reaches zero or below. One
        // frame later level 1 has loaded again without the old generator, the UI or the player.
        player.startchoice.hp = 0.0001f;
        for (int i = 0; i < 20 && player.startchoice.hp > 0; i++) Play.Hit(player, enemy);
        Host.Frame();
        Assert.NotSame(generator, GameObject.Find("_Generator"));
        Assert.NotSame(ui, GameObject.Find("_mainUI"));
        Assert.Null(GameObject.Find("player"));
    }

    [Fact]
    public void ARefusedCastSpendsNothingButStillHoldsOffTheRefill()
    {
        Play.Level1();
        Player player = Play.Player;
        player.startchoice.mana = 0.2f;
        // With mana equal to the 0.2 cost the cast is refused: it returns 0 and nothing is spent.
        // Yet 50 frames later neither the mana nor the slider has refilled.
        Assert.Equal(0, player.cast(0.2f));
        Play.Frames(50);
        Assert.Equal(0.2f, player.startchoice.mana);
        Assert.Equal(0.2f, player.mana.value);
    }

    [Fact]
    public void REachRollShowsTheSpellAndColoursTheStaffByItsFamily()
    {
        Play.Level1();
        SpellControl spells = Play.Spells;
        var seen = new System.Collections.Generic.HashSet<string>();
        // After each R press the selection must be pslog[select_spell_int], and its name must show
        // on uispell. The staff orb's sprite and its light share one colour chosen from the name:
        // Light gives yellow, Water blue, Ice or Frost cyan and any other name red. Seven
        // different names must turn up in 60 rolls.
        for (int i = 0; i < 60; i++)
        {
            Input.PressKey(KeyCode.R);
            Host.Frame();
            string name = spells.spell_selection.name;
            Assert.Same(spells.pslog[spells.select_spell_int], spells.spell_selection);
            Assert.Equal(name, spells.uispell.text);
            Color family = name.Contains("Light") ? Color.yellow : name.Contains("Water") ? Color.blue
                : name.Contains("Ice") || name.Contains("Frost") ? Color.cyan : Color.red;
            Assert.Equal(family, spells.stafforb.GetComponent<SpriteRenderer>().color);
            Assert.Equal(family, spells.stafforb.GetComponent<Light2D>().color);
            seen.Add(name);
        }
        Assert.Equal(7, seen.Count);
    }

    [Fact]
    public void AFluidLowersTheWaterWhereItLandsAndASpentEmitterRefillsIt()
    {
        Play.Level1();
        Vector3 caster = Play.Spells.transform.position;
        Cell target = Play.Tile(caster.x, caster.y + 1);
        // The fluid is aimed one tile above the caster. After 60 frames the spout is gone and that
        // tile's water is at 250. An emitter that is not a beam, at the same tile, keeps it at 250
        // for 100 frames, and it reaches 255 within 80 more.
        Play.Roll(s => s.type == 4);
        Play.Aim(caster.x, caster.y + 1);
        Play.Click();
        Play.Frames(60);
        Assert.Null(GameObject.Find("WaterSpout"));
        Assert.Equal(250, target.waterlvl);

        Play.Roll(s => s.type == 2 && !s.name.Contains("Beam"));
        Play.Player.startchoice.mana = 1;
        Play.Aim(caster.x, caster.y + 1);
        Play.Click();
        Play.Frames(100);
        Assert.Equal(250, target.waterlvl);
        Play.Frames(80);
        Assert.Equal(255, target.waterlvl);
    }

    [Fact]
    public void AFluidPassesThroughEnemiesWhileAnEmitterIsRemovedAndAWallStopsBoth()
    {
        Play.Level1();
        simplesearch enemy = Play.Enemy();
        Vector3 caster = Play.Spells.transform.position;
        Play.Aim(caster.x + 1, caster.y);
        // The fluid goes first, then the emitter, and both take maxdamage/100 × armor off the
        // enemy. After a frame the fluid remains and the emitter is gone; the fluid goes once it
        // hits the wall at x0y0.
        foreach (int type in new[] { 4, 2 })
        {
            SpellControl.player_spell spell = Play.Roll(s => s.type == type);
            Play.Player.startchoice.mana = 1;
            Play.Click();
            Transform shot = GameObject.Find(spell.name).transform;
            float hp = enemy.hp;
            Play.Hit(shot, enemy);
            Assert.Equal(hp - spell.maxdamage / 100f * enemy.this_ai.armor, enemy.hp, 5);
            Host.Frame();
            Assert.Equal(type == 4, GameObject.Find(spell.name) != null);
            if (type == 4) Play.Hit(shot, GameObject.Find("x0y0").transform);
            Host.Frame();
            Assert.Null(GameObject.Find(spell.name));
        }
    }

    [Fact]
    public void FireBurnsAndIceSlowsForTheirStepsThenEnd()
    {
        Play.Level1();
        simplesearch enemy = Play.Enemy();
        // A burn takes 0.002 hp a frame, so 10 frames take 0.02, and the body turns red. After 110
        // frames in all, a further frame leaves hp unchanged and the body is white.
        enemy.damage(0, 1);
        float hp = enemy.hp;
        Play.Frames(10);
        Assert.Equal(hp - 10 * 0.002f, enemy.hp, 4);
        Assert.Equal(Color.red, enemy.body.color);
        Play.Frames(100);
        hp = enemy.hp;
        Host.Frame();
        Assert.Equal(hp, enemy.hp);
        Assert.Equal(Color.white, enemy.body.color);

        // Ice gives a chase step of 0.5 × 0.02 and a cyan body. 50 frames later the step is back
        // to speed × 0.02.
        enemy.damage(0, 2);
        float step = Chase(enemy);
        Assert.Equal(0.5f * 0.02f, step, 4);
        Assert.Equal(Color.cyan, enemy.body.color);
        Play.Frames(50);
        Assert.Equal(enemy.this_ai.speed * 0.02f, Chase(enemy), 4);
    }

    /// <summary>
    /// Gives the enemy a target five units to its right, runs one frame and returns how far it
    /// moved in x.
    /// </summary>
    static float Chase(simplesearch enemy)
    {
        Vector3 from = enemy.transform.position;
        enemy.lastseenlocation = new Vector2(from.x + 5, from.y);
        Host.Frame();
        return enemy.transform.position.x - from.x;
    }

    [Fact]
    public void AnEnemyKilledByAHitOrByBurningGivesThePlayerXp()
    {
        Play.Level1();
        simplesearch first = Play.Enemy(0), second = Play.Enemy(1);
        Player player = Play.Player;
        // 1000 damage kills at once for 25 xp. A burning enemy left at 0.001 hp dies within one
        // frame for 25 more. Both kills count, and both objects are gone.
        first.damage(1000, 0);
        Assert.Equal(25, player.startchoice.xp);
        second.damage(0, 1);
        second.hp = 0.001f;
        Host.Frame();
        Assert.Equal(50, player.startchoice.xp);
        Assert.Equal(2, player.startchoice.killcount);
        Assert.Null(GameObject.Find(first.gameObject.name));
        Assert.Null(GameObject.Find(second.gameObject.name));
    }

    [Fact]
    public void TheOverrideFieldsGiveAPlacedEnemyItsStats()
    {
        Play.Level1();
        simplesearch boss = GameObject.Find("stone_golem").GetComponent<simplesearch>();
        // The overrides are read when the enemy is enabled. They give the name "Golem King",
        // health 3 and armor 0.5, so damage 10 takes 0.1 × 0.5 = 0.05.
        boss.nameoverride = true;
        boss.ovrd_name = "Golem King";
        boss.overd_health = 3;
        boss.overd_armor = 0.5f;
        boss.overd_speed = 1;
        boss.enabled = true;
        Host.Frame();
        Assert.Equal("Golem King", boss.name.text);
        Assert.Equal(3, boss.health.maxValue);
        Assert.Equal(3, boss.hp);
        boss.damage(10, 0);
        Assert.Equal(3 - 0.1f * 0.5f, boss.hp, 5);
    }

    [Fact]
    public void SeeingThePlayerAndAnAttackedAllySetWhereAnEnemyChases()
    {
        Play.Level1();
        simplesearch watcher = Play.Enemy(0), ally = Play.Enemy(1);
        Collider2D player = GameObject.Find("player").GetComponent<Collider2D>();
        // The player entering the watcher's trigger sets hastarget and lastseenlocation. After
        // damage(0, 0), which deals nothing, the watcher's trigger staying on an ally gives that
        // ally hastarget and the watcher's lastseenlocation.
        watcher.gameObject.SendMessage("OnTriggerEnter2D", player);
        Assert.True(watcher.hastarget);
        Assert.Equal((Vector2)player.transform.position, watcher.lastseenlocation);
        watcher.gameObject.SendMessage("OnTriggerStay2D", player);
        watcher.damage(0, 0);
        watcher.gameObject.SendMessage("OnTriggerStay2D", ally.GetComponent<Collider2D>());
        Assert.True(ally.hastarget);
        Assert.Equal(watcher.lastseenlocation, ally.lastseenlocation);
    }
}
