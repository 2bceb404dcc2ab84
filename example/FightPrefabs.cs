/*
 * Builds the attack and fight templates as children of the inactive prefabs root. Each attack is a
 * set of quick-time events with hit effects and damage numbers; each fight is a Fight with a spawn
 * point, an 8 s duration and a warning text, plus hazards that carry trigger colliders and
 * DamagingObject. A hazard's name also picks its sprite.
 */
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.VFX;
using static FightKit;

public static class FightPrefabs
{
    /// <summary>
    /// Plain ints given to fields; Fields.Set converts them when the target field is a primitive of
    /// another type.
    /// </summary>
    private const int Normal = 1, Slow = 0, West = 2, East = 3;

    /// <summary>
    /// Returns slash then bow, the same order as the Triple Slash and Bow Shot buttons in
    /// FightMenus.
    /// </summary>
    public static Attack[] Attacks(FightScene scene, Transform prefabs)
    {
        var slash = Attack(scene, prefabs, "TripleSlash", true);
        for (var i = 0; i < 3; i++)
        {
            // Rings land at x = -2, 0 and 2, each worth 10 damage.
            Timing(scene, slash, "Qte" + (i + 1), i * 2 - 2, 10);
        }
        Hits(slash, 3);
        var bow = Attack(scene, prefabs, "BowShot", false);
        var mash = Go("MashQte", bow.transform, -1, -1.5f);
        var (key, text) = Key(scene, mash, "MashQte");
        // The mash event uses a bar and a ring picture, lasts 3 s and deals 15; the shared Key
        // helper supplies its key sprite and label.
        mash.AddComponent<QteMashEvent>().Set("_progressSprite", scene.Kit.Picture(mash, "qte-bar", "qte-bar"))
            .Set("_timingSprite", scene.Kit.Picture(Go("MashRing", mash.transform), "qte-ring", "qte-ring")).Set("_actionSprite", key)
            .Set("_actionText", text).Set("_speed", Slow).Set("_duration", 3f).Set("_damage", 15);
        Timing(scene, bow, "ShotQte", 1, 10);
        // Set returns the BowPositionUpdater, so GetComponent looks on the BowString object.
        Go("BowString", bow.transform, 0, -3).AddComponent<BowPositionUpdater>().Set("_position", -0.5f).GetComponent<LineRenderer>().positionCount = 3;
        Hits(bow, 2);
        return new[] { slash, bow };
    }

    /// <summary>
    /// Every attack reads the same AttackKeys asset; requireAll is true for the slash and false for
    /// the bow.
    /// </summary>
    private static Attack Attack(FightScene scene, Transform prefabs, string name, bool requireAll)
    {
        var go = Go(name, prefabs);
        go.AddComponent<PlayerInput>().actions = scene.AttackKeys;
        return go.AddComponent<Attack>().Set("_dragonHp", scene.DragonHp).Set("_requireAll", requireAll);
    }

    private static void Timing(FightScene scene, Attack attack, string name, float x, int damage)
    {
        var go = Go(name, attack.transform, x, -1.5f);
        var ring = scene.Kit.Picture(go, "qte-ring", "qte-ring");
        var (key, text) = Key(scene, go, name);
        go.AddComponent<QteTimingEvent>().Set("_timingSprite", ring).Set("_actionSprite", key).Set("_actionText", text)
            .Set("_timing", Normal).Set("_duration", 2f).Set("_damage", damage);
    }

    private static (SpriteRenderer, TMP_Text) Key(FightScene scene, GameObject qte, string name)
    {
        // The child is named after the event plus "Key", so "Qte1" gets "Qte1Key"; its picture and
        // empty label come back as a tuple.
        var key = Go(name + "Key", qte.transform);
        return (scene.Kit.Picture(key, "qte-key"), Text(key, ""));
    }

    private static void Hits(Attack attack, int count)
    {
        // x = i * 1.5 - 1.5, so three hits sit at -1.5, 0 and 1.5 and two at -1.5 and 0; effects
        // at y 3.5 are all created before the numbers at y 2.5.
        for (var i = 0; i < count; i++)
        {
            Go("Effect" + (i + 1), attack.transform, i * 1.5f - 1.5f, 3.5f).AddComponent<AttackEffect>();
        }
        for (var i = 0; i < count; i++)
        {
            var number = Go("Damage" + (i + 1), attack.transform, i * 1.5f - 1.5f, 2.5f);
            Text(number, "");
            number.AddComponent<DamageNumber>();
        }
    }

    public static Fight Lightning(FightScene scene, Transform prefabs)
    {
        var fight = Fight(prefabs, "LightningFight", 0, "Storm clouds gather.\nLightning seeks you out.");
        // Two bolts fire after 1 s and 4 s; a fire wall starts at x = -7 and moves east.
        Bolt(scene, fight, "Lightning1", 1);
        Bolt(scene, fight, "Lightning2", 4);
        Hazard(scene, fight, "FireWall", -7, -3.2f, 0.8f, 0.6f, 2).AddComponent<MovingObject>()
            .Set("_moveSpeed", 1f).Set("_moveDirection", MoveDirection.East);
        return fight.GetComponent<Fight>();
    }

    public static Fight FlyBy(FightScene scene, Transform prefabs)
    {
        var fight = Fight(prefabs, "FlyByFight", 2, "Wings beat above.\nJump the dragon's dive.");
        var flyBy = Go("FlyBy", fight);
        var warning = Go("FlyByWarning", flyBy.transform, -4.5f, -3).AddComponent<Animator>();
        // The dragon starts far left at x = -24 and crosses east at speed 8, with its warning at x
        // = -4.5.
        var dragon = Hazard(scene, flyBy.transform, "FlyingDragon", -24, -3.2f, 2, 0.6f, 2);
        dragon.AddComponent<MovingObject>().Set("_moveSpeed", 8f).Set("_moveDirection", MoveDirection.East);
        flyBy.AddComponent<DragonFlyBy>().Set("_warningAnimator", warning).Set("_flyAnimator", dragon.AddComponent<Animator>());
        Homer(scene, fight);
        var platform = Go("Platform", fight, -3, -2.15f);
        // Solid puts the platform on GroundLayer, which the player's ground mask checks; being
        // kinematic, it is moved by script rather than by gravity.
        platform.tag = "Platform";
        scene.Kit.Picture(platform, "platform");
        FightScene.Solid(platform, 2, 0.3f);
        platform.AddComponent<Rigidbody2D>().isKinematic = true;
        platform.AddComponent<MovingRigidbody>().Set("_moveSpeed", 0.5f).Set("_moveDirection", East);
        return fight.GetComponent<Fight>();
    }

    public static Fight Fury(FightScene scene, Transform prefabs)
    {
        var fight = Fight(prefabs, "FuryFight", 0, "The dragon roars!\nFire and lightning fall.");
        // Three bolts at 0.5, 3 and 5.5 s, a fireball from x = 16 moving west at 4, and a homing
        // flame.
        Bolt(scene, fight, "Lightning1", 0.5f);
        Bolt(scene, fight, "Lightning2", 3);
        Bolt(scene, fight, "Lightning3", 5.5f);
        var ball = Hazard(scene, fight, "Fireball", 16, -3.1f, 0.8f, 0.8f, 3);
        ball.AddComponent<Rigidbody2D>().isKinematic = true;
        ball.AddComponent<MovingRigidbody>().Set("_moveSpeed", 4f).Set("_moveDirection", West);
        Homer(scene, fight);
        return fight.GetComponent<Fight>();
    }

    private static Transform Fight(Transform prefabs, string name, float spawnX, string warning)
    {
        var go = Go(name, prefabs);
        // Spawn is a child at (spawnX, -3), so it moves with the fight object.
        go.AddComponent<Fight>().Set("_spawnPos", Go("Spawn", go.transform, spawnX, -3).transform).Set("_duration", 8f).Set("_warningText", warning);
        return go.transform;
    }

    private static GameObject Hazard(FightScene scene, Transform parent, string name, float x, float y, float w, float h, int damage)
    {
        var go = Go(name, parent, x, y);
        // The regex puts a hyphen before each capital except the first character, then lowercases:
        // "FireWall" gives "fire-wall", "HomingFlame" "homing-flame", and "Fireball" stays
        // "fireball".
        scene.Kit.Picture(go, Regex.Replace(name, "(?<=.)([A-Z])", "-$1").ToLowerInvariant());
        var box = go.AddComponent<BoxCollider2D>();
        box.size = V(w, h);
        box.isTrigger = true;
        go.AddComponent<DamagingObject>().Set("_damage", damage);
        return go;
    }

    private static void Homer(FightScene scene, Transform fight)
    {
        // The flame starts at (4.5, 1.5) heading west, waits 1 s before homing, and deals 2.
        Hazard(scene, fight, "HomingFlame", 4.5f, 1.5f, 0.6f, 0.6f, 2).AddComponent<PlayerHomer>()
            .Set("_flightSpeed", 2.5f).Set("_turnSpeed", 90f).Set("_initialDir", MoveDirection.West).Set("_homingDelay", 1f);
    }

    /// <summary>
    /// A bolt is a trigger column 1 wide and 6 tall dealing 2; its effect and sound start disabled,
    /// and DragonLightning is given both plus the collider.
    /// </summary>
    private static void Bolt(FightScene scene, Transform fight, string name, float delay)
    {
        var go = Go(name, fight, 0, -0.5f);
        var box = go.AddComponent<BoxCollider2D>();
        box.size = V(1, 6);
        box.isTrigger = true;
        go.AddComponent<DamagingObject>().Set("_damage", 2);
        var vfx = go.AddComponent<VisualEffect>();
        vfx.enabled = false;
        var sound = go.AddComponent<AudioSource>();
        // Through the clip cache, all bolts share one "thunder" clip.
        sound.clip = scene.Kit.Clip("thunder", 1);
        sound.enabled = false;
        go.AddComponent<DragonLightning>().Set("_delayTime", delay).Set("_warningTime", 1f).Set("_duration", 1.5f)
            .Set("_warning", scene.Kit.Picture(Go(name + "Warning", go.transform), "lightning-warning"))
            .Set("_visualEffect", vfx).Set("_audioSource", sound).Set("_collider", box);
        go.AddComponent<PlayerTracker>().Set("_maxTrackingSpeed", 2f).Set("_trackingTime", 0.5f);
    }
}
