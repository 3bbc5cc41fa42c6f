// The game's one scene, as Unity would load it: the objects, the scripts' public fields as the
// scene sets them, and blank placeholders for art and sound. Registered as level 0, so that
// Game.Restart's Application.LoadLevel builds it anew.
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    // The HP slider, for the host's status line.
    public static Slider HPSlider;

    /// <summary>
    /// Registering only stores Build. Each Engine.LoadLevel(0) runs it again, so every object and
    /// prefab below is made anew on each load.
    /// </summary>
    public static void Register() { Engine.RegisterLevel(0, Build); }

    static void Build()
    {
        // Effects are prefabs tagged temp2, so tag searches miss them until a copy is
        // instantiated.
        GameObject blood = Effect("Blood"), smash = Effect("Smash"), fall = Effect("Fall"), bestEffect = Effect("BestScoreEffect");

        GameObject point = Engine.Prefab("RopePoint");
        point.AddComponent<SpringJoint2D>();
        point.AddComponent<Rigidbody2D>();
        Box(point, 0.1f, 0.1f);
        GameObject arrow = Engine.Prefab("Arrow");
        arrow.tag = "Arrow";
        arrow.AddComponent<Rigidbody2D>();
        Box(arrow, 0.2f, 0.2f);
        // The arrow prefab's Strela holds the rope-point prefab itself, not a copy of it.
        arrow.AddComponent<Strela>().PointGen = point;

        // Rocks and bricks drop a second after they appear; the others once left below the climber.
        GameObject Obstacle(string name, string tag, bool rotate, bool dropAtOnce)
        {
            GameObject prefab = Engine.Prefab(name);
            prefab.tag = tag;
            Box(prefab, 1, 1);
            OBJ obj = prefab.AddComponent<OBJ>();
            obj.BloodEffect = blood;
            obj.effect = fall;
            obj.effectDestroy = smash;
            // Damage, VelosityForDamage, TimeToDestroy and the three effects are the same for
            // every obstacle. Only name, tag, Rotate and the drop flags differ, and the two drop
            // flags are always opposite.
            obj.Damage = true;
            obj.VelosityForDamage = 5;
            obj.TimeToDestroy = 1;
            obj.Rotate = rotate;
            obj.DestroyOnPlayerPlus = dropAtOnce;
            obj.DestroyOnPlayerMinus = !dropAtOnce;
            return prefab;
        }
        // Box is built twice, so each list has its own Box prefab. Rock, Wheel, Brick and Tire
        // carry the temp tag that the host's status line counts.
        GameObject[] underground = { Obstacle("Rock", "temp", false, true), Obstacle("Box", "Box", false, false), Obstacle("Wheel", "temp", true, false), Obstacle("Stone", "Stone", false, false) };
        GameObject[] street = { Obstacle("Brick", "temp", false, true), Obstacle("Box", "Box", false, false), Obstacle("Tire", "temp", true, false) };

        Text score = Make("ScoreText").AddComponent<Text>(), best = Make("BestScoreText").AddComponent<Text>(), message = Make("MessageText").AddComponent<Text>();
        HPSlider = Make("HPSlider").AddComponent<Slider>();
        // The slider runs from 0 to 100 and starts full. The Player script and the host's status
        // line share this one instance.
        HPSlider.maxValue = 100;
        HPSlider.value = 100;
        // AddComponent returns the Toggle, so .gameObject reaches the same object to add
        // LoadBoolParam with its key.
        Make("BestShadowToggle").AddComponent<Toggle>().gameObject.AddComponent<LoadBoolParam>().Param = "param_BestShadow";
        // No menu is switched off here, so all three start active. Until a script changes that,
        // the host shows the first active one in this order.
        GameObject[] menus = { Make("GameMenu"), Make("MainMenu"), Make("DeathMenu") };

        GameObject climber = Make("Climber", "Player");
        // Both vectors act on y only.
        MoveUp lift = climber.AddComponent<MoveUp>();
        lift.Speed = new Vector3(0, 2, 0);
        lift.IncrementInFiveSecond = new Vector3(0, 0.5f, 0);
        GameObject body = Part(climber, "Body", 0, 0, 0.6f, 1.2f);
        body.AddComponent<HingeJoint2D>();
        body.AddComponent<Player>().HPSlider = HPSlider;
        // Positions are local to the climber: the body at its origin, one hand at (-0.4, 0.9) and
        // the other at (0.4, 0.7).
        GameObject hand1 = Part(climber, "Hand1", -0.4f, 0.9f, 0.3f, 0.3f), hand2 = Part(climber, "Hand2", 0.4f, 0.7f, 0.3f, 0.3f);
        // The flags start false, so the first press fires and the next releases.
        ControlWin mouse = climber.AddComponent<ControlWin>();
        mouse.Hand1 = hand1;
        mouse.Hand2 = hand2;
        mouse.Strela = arrow;
        mouse.Force = 25;
        mouse.flag = false;
        // The touch control is set up exactly as the mouse one, with the same hands, arrow prefab
        // and force, but it keeps its own flag.
        ControlAnd touch = climber.AddComponent<ControlAnd>();
        touch.Hand1 = hand1;
        touch.Hand2 = hand2;
        touch.Strela = arrow;
        touch.Force = 25;
        touch.flag = false;

        GameObject level = Make("Level");
        GameObject[] backdrops = { Make("Underground", parent: level), Make("Street", parent: level), Make("Space", parent: level) };
        // Only Underground starts active.
        backdrops[1].SetActive(false);
        backdrops[2].SetActive(false);
        level.AddComponent<MoveToPlayer>().MoveObjects = backdrops;
        level.AddComponent<AudioSource>();
        // Borders are children of Level, so their y values are relative to it. Each Finish gets
        // OnOff as {off, on}: zone 1 at y 12 gets {Underground, Street}, and zone 2 at y 40 gets
        // {Street, Space}.
        Border(level, 12, 1, backdrops[0], backdrops[1]);
        Border(level, 40, 2, backdrops[1], backdrops[2]);

        GameObject music = Make("Music", "Music");
        MusicSounds sounds = music.AddComponent<MusicSounds>();
        sounds.MusSource = music.AddComponent<AudioSource>();
        sounds.SoundSource = music.AddComponent<AudioSource>();
        sounds.Mus = new[] { new AudioClip("Track1", 8), new AudioClip("Track2", 8) };
        sounds.Fire = Clip("Fire");
        sounds.Dest = Clip("Dest");
        sounds.Button = Clip("Button");
        sounds.NewBestScore = Clip("NewBestScore");
        sounds.Start = Clip("Start");
        sounds.End = Clip("End");
        sounds.Dead = Clip("Dead");
        sounds.Whip = Clip("Whip");
        sounds.Auch = new[] { Clip("Auch1"), Clip("Auch2") };
        sounds.Blood = new[] { Clip("Blood1"), Clip("Blood2") };
        // The level object, whose AudioSource is added above, is the only entry in VolumeObj.
        sounds.VolumeObj = new[] { level };

        // The camera sits 2 above the climber; the spawn points sit above its view (5 each way).
        GameObject camera = Make("Camera", "MainCamera", null, 0, 2, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraSCR>().CorrectPosition = new Vector3(0, 2, -10);
        camera.AddComponent<Vignette>();
        camera.AddComponent<AddMob>().Show = true;
        camera.AddComponent<AdMobPlugin>();
        // As children of the camera, the spawns sit at its position plus their local one. For
        // example, (-1, 6, 10) + (0, 2, -10) gives (-1, 8, 0): the local z of 10 cancels the
        // camera's -10 and puts them on the climber's plane. They move with the camera.
        GameObject[] spawns = { Make("Spawn1", "Untagged", camera, -1, 6, 10), Make("Spawn2", "Untagged", camera, 0, 6, 10), Make("Spawn3", "Untagged", camera, 1, 6, 10) };

        GameObject light = Make("Light", "Light");
        light.AddComponent<Light2D>();
        light.AddComponent<LightParam>();

        // Tagged "null", which is how the host's status line finds the Game script.
        GameObject control = Make("GameControl", "null");
        Game game = control.AddComponent<Game>();
        // Game gets the UI made above, each text wrapped in a one-element array.
        game.ScoreText = new[] { score };
        game.BestScoreText = new[] { best };
        game.BestScoreMarker = Make("BestScoreMarker");
        game.EffectForBestScore = bestEffect;
        game.Level = level;
        game.Menu = menus;
        game.MessageText = message;
        RandomTrack track = control.AddComponent<RandomTrack>();
        track.PositionCreate = spawns;
        track.Gradus = 30;
        track.UndegroundObj = underground;
        track.StreetObj = street;
        control.AddComponent<Clear>().MaxTemp = 10;
    }

    static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject o = new GameObject(name) { tag = tag };
        if (parent)
            o.transform.parent = parent.transform;
        // The parent is set before localPosition, so x, y and z are relative to the parent, or
        // world values when there is none.
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// Returns the collider so callers can set more on it, as Border does with isTrigger.
    /// </summary>
    static BoxCollider2D Box(GameObject o, float width, float height)
    {
        BoxCollider2D box = o.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    // A part of the climber's body: tagged Element, moved with the climber by a kinematic body.
    static GameObject Part(GameObject climber, string name, float x, float y, float width, float height)
    {
        GameObject part = Make(name, "Element", climber, x, y);
        // Kinematic, so the engine applies no gravity to it. In a solid pair, two kinematic bodies
        // never meet, so body parts collide only with non-kinematic bodies or with triggers.
        part.AddComponent<Rigidbody2D>().isKinematic = true;
        Box(part, width, height);
        return part;
    }

    static GameObject Effect(string name)
    {
        GameObject effect = Engine.Prefab(name);
        effect.tag = "temp2";
        return effect;
    }

    static void Border(GameObject level, float y, int zone, GameObject off, GameObject on)
    {
        GameObject border = Make("Border" + zone, "Untagged", level, 0, y);
        // A trigger meets any box whose object has a Rigidbody2D, kinematic or not, so the
        // climber's parts reach it.
        Box(border, 20, 1).isTrigger = true;
        Finish finish = border.AddComponent<Finish>();
        finish.NextZone = zone;
        finish.OnOff = new[] { off, on };
    }

    static AudioClip Clip(string name) { return new AudioClip(name, 0.3f); }
}
