// The four scenes, built in code the way the engine would load them: objects by
// name, their components, and the fields that point at other objects. Sounds, meshes, textures and
// materials are blank placeholders with a name (a sound lasts 1 s unless said). Positions are local
// to the parent. A boss body's tenmetu blinks the body's Renderer.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Program.Load runs one of these builders after Host.Unload. Each builder creates the objects in
/// order, so the first object made under a shared name is the one Program.Find returns.
/// </summary>
static class Scenes
{
	/// <summary>
	/// The keys are the names accepted as the first program argument and by the load command.
	/// </summary>
	internal static readonly Dictionary<string, Action> All = new Dictionary<string, Action>
	{
		{ "janken", Janken }, { "stage", Stage }, { "scroll", Scroll }, { "menu", Menu },
	};

	/// <summary>
	/// The parent is set before localPosition, so x, y and z end up relative to the parent. Without
	/// a tag the object keeps "Untagged", and off only clears its own activeSelf.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null, bool off = false)
	{
		GameObject go = new GameObject(name) { activeSelf = !off };
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// With off, the new component is turned off through Behaviour. Callers here pass off only for
	/// Behaviour types such as wiggle, GoalDel or LoopRotation_inver.
	/// </summary>
	static T Add<T>(GameObject go, bool off = false) where T : Component
	{
		T component = go.AddComponent<T>();
		if (off) (component as Behaviour).enabled = false;
		return component;
	}

	/// <summary>
	/// Every clip lasts 1 s unless a length is given, as with the 2 s intro and 4 s loop below.
	/// </summary>
	static AudioClip Clip(string name, float length = 1) { return new AudioClip(name, length); }

	/// <summary>St: the stage manager, its sound and BGM, and in janken and scroll the status UI.</summary>
	static St StageManager(bool status)
	{
		// The St object carries the stage manager, its AudioSource and the BGM clips together, so
		// scripts that look up these components on St find them all on one object.
		GameObject go = Obj("St");
		St st = Add<St>(go);
		Add<AudioSource>(go);
		BGM bgm = Add<BGM>(go);
		bgm.main_stage01_intro = Clip("stage01_intro", 2);
		bgm.main_stage01_loop = Clip("stage01_loop", 4);
		bgm.EnterBgm = Clip("enter");
		bgm.player_dead = Clip("player_dead");
		bgm.playerGard = Clip("guard");
		bgm.enemy_dead = Clip("enemy_dead");
		bgm.jankenpon = Clip("jankenpon");
		bgm.GameEndBgm = Clip("game_end");
		// The stage scene passes false and gets no status UI, so it has none of the score, info or
		// result objects below.
		if (!status) return st;
		status_ngui_manager m = Add<status_ngui_manager>(go);
		m.ScoreUILAbel = Add<UILabel>(Obj("ScoreUILAbel"));
		m.InfoGui = Obj("InfoGui");
		// The info panel's wiggle starts disabled, so it only shakes once some script turns it on.
		Add<wiggle>(m.InfoGui, true);
		m.InfoLabel = Add<UILabel>(Obj("InfoLabel", m.InfoGui));
		// The white flash starts inactive, with the widget its alpha is read from.
		m.FlashAlpha = Obj("FlashAlpha", off: true);
		Add<UIWidget>(m.FlashAlpha);
		Add<FlashAlpha>(m.FlashAlpha);
		m.fadein = Obj("fadein");
		m.ani_start = Obj("ani_start");
		m.loading_ani = Obj("loading_ani", off: true);
		m.TopLeftGui = Obj("TopLeftGui");
		m.TopRightGui = Obj("TopRightGui");
		m.gamecomp = Obj("gamecomp", off: true);
		// The result labels sit under gamecomp, which starts inactive, so they are inactive in the
		// hierarchy until gamecomp is switched on.
		m.Score = Add<UILabel>(Obj("Score", m.gamecomp));
		m.TodayScore = Add<UILabel>(Obj("TodayScore", m.gamecomp));
		m.TotalScore = Add<UILabel>(Obj("TotalScore", m.gamecomp));
		m.TotalScoreLabel = Add<UILabel>(Obj("TotalScoreLabel", m.gamecomp));
		m.gameOverLabel = Add<UILabel>(Obj("gameOverLabel", m.gamecomp));
		// The menu and share buttons start hidden, and the share button carries the score tweet
		// script.
		m.menu_button = Obj("menu_button", off: true);
		m.sns_button = Obj("sns_button", off: true);
		Add<TwtterScore>(m.sns_button);
		return st;
	}

	/// <summary>
	/// Stage and scroll pass z -10 to put the camera in front of the scene. The camera's wiggle
	/// starts disabled, and the object is also stored as st.kamera.
	/// </summary>
	static GameObject Kamera(St st, float z = 0)
	{
		GameObject camera = Obj("Camera", z: z);
		Add<Camera>(camera);
		Add<wiggle>(camera, true);
		return st.kamera = camera;
	}

	static void Janken()
	{
		St st = StageManager(true);
		Kamera(st);
		Add<AdMobManager>(Obj("AdMob"));
		GameObject background = Obj("Background");
		// The state is registered so that animation["ColorGradation"] finds it. The Animation
		// indexer gives null for a name it does not hold.
		Add<Animation>(background).states["ColorGradation"] = new AnimationState();
		Add<BackGroundAnime>(background);
		Add<Sample>(Obj("AdSample"));
		GameObject fadeout = Obj("fadeout");
		Add<UISprite>(fadeout);
		Add<field_fadeout>(fadeout);

		GameObject title = Obj("Title");
		UISprite logo = Add<UISprite>(Obj("Logo", title));
		GameObject tutorial = Obj("Tutorial", title);
		UISprite tutorialSprite = Add<UISprite>(tutorial);
		Add<Neo_NguiAlpha1>(tutorial);
		_Tst start = Add<_Tst>(Obj("Start", title));
		// Start holds the title as the object it removes and the St object for the music, linking
		// the title screen to the game started below.
		start.destroyObj = title;
		start.BgmObj = st.gameObject;
		Add<twtter>(Obj("Tweet", title));
		Add<TitleLogo>(title).er = logo;
		Add<TutorialImg>(title).es = tutorialSprite;

		// The Game object doubles as Start's GameStartObj, so the janken round is the object the
		// Start button brings in.
		GameObject game = start.GameStartObj = Obj("Game");
		TimeManager tm = Add<TimeManager>(game);
		tm.jankenP = Add<UISprite>(Obj("jankenP", game));
		tm.jankenE = Add<UISprite>(Obj("jankenE", game));
		tm.txtAnimeP = Obj("txtAnimeP", game);
		tm.txtAnimeE = Obj("txtAnimeE", game);
		tm.SwipeDemo = Obj("SwipeDemo", game);
		// Each chained assignment stores the word object in TimeManager and puts the label on it.
		// For example, jantext is the UILabel on jan.
		tm.jantext = Add<UILabel>(tm.jan = Obj("jan", game));
		tm.kentext = Add<UILabel>(tm.ken = Obj("ken", game));
		tm.patext = Add<UILabel>(tm.pon = Obj("pon", game));
		tm.anatatext = Add<UILabel>(Obj("anata", game));
	}

	/// <summary>A patrolling boss's markers and body, as Boss1 and Boss2 have them.</summary>
	static tenmetu Body(GameObject boss, string name, out GameObject left, out GameObject right)
	{
		// The turn markers are root objects at x -5 and 5, taking the boss's world z. Boss1, for
		// instance, sits at z 5 under Enemies at the origin, so its markers are at (-5, 0, 5) and
		// (5, 0, 5).
		left = Obj(name + "Left", x: -5, z: boss.transform.position.z);
		right = Obj(name + "Right", x: 5, z: boss.transform.position.z);
		// The body is a child of the boss, and its tenmetu is given the body's own Renderer to
		// blink.
		GameObject body = Obj(name + "Body", boss);
		tenmetu blink = Add<tenmetu>(body);
		blink.render = Add<Renderer>(body);
		return blink;
	}

	static void Stage()
	{
		St st = StageManager(false);
		GameObject camera = Kamera(st, -10);
		SmoothFollow2D follow = Add<SmoothFollow2D>(camera);
		CameraMoveTurn pan = Add<CameraMoveTurn>(camera);
		pan.Kamera = camera;
		pan.SmoothFollow2D = follow;
		pan.GoalObj = Obj("CameraGoal", x: 20, z: -10);

		// The innermost Obj runs first, so the root "2D Side Scroller" is created before its
		// same-named child. "show 2D Side Scroller" therefore finds the root, while
		// GameObject.Find can reach the player by the path "2D Side Scroller/2D Side
		// Scroller/Player".
		GameObject player = st.player = Obj("Player", Obj("2D Side Scroller", Obj("2D Side Scroller")), tag: "Player");
		Add<Collider>(player);
		Add<Collider>(Obj("attack_coli", Obj("Body", player)));
		// One BossFlag object is shared by every boss and by CongNext below.
		GameObject flag = Obj("BossFlag");

		GameObject enemies = Obj("Enemies");
		GameObject boss0 = Obj("Boss0", enemies);
		Boss0 b0 = Add<Boss0>(boss0);
		b0.St_BossFlag = flag;
		b0.attackMode = Obj("Boss0Attack", boss0);
		b0.jump_gravity = 1;
		GameObject trigger = Obj("Boss0Trigger", boss0);
		// The trigger child forwards what it detects to Boss0 itself.
		Add<Player_OnTrigger>(trigger).sendOBJ = boss0;
		Add<Collider>(trigger);

		GameObject boss1 = Obj("Boss1", enemies, z: 5);
		Add<Collider>(boss1);
		Add<Animation>(boss1);
		Boss1 b1 = Add<Boss1>(boss1);
		// The out arguments write the new marker objects straight into b1's pingleft and pingright
		// fields.
		b1.tenmetu = Body(boss1, "Boss1", out b1.pingleft, out b1.pingright);
		b1.St_BossFlag = flag;
		b1.M_skin = 0.1f;

		GameObject boss2 = Obj("Boss2", enemies, z: 8);
		Add<Collider>(boss2);
		Boss2 b2 = Add<Boss2>(boss2);
		b2.tenmetu = Body(boss2, "Boss2", out b2.pingleft, out b2.pingright);
		b2.St_BossFlag = flag;
		b2.M_skin = 0.1f;
		GameObject snail = Obj("SnailDead", boss2);
		Add<Collider>(snail);
		// The snail collider sits under Boss2 and holds a direct reference to Boss2's script.
		Add<snail_dead_collider>(snail).Boss2 = b2;
		Add<Collider>(Obj("Sword", tag: "damage"));

		// Boss5 is at x 10 under Enemies and is tagged Enemy. Its Animator is also stored in the
		// script's animator field.
		GameObject boss5 = Obj("Boss5", enemies, x: 10, tag: "Enemy");
		Add<Collider>(boss5);
		Boss5 b5 = Add<Boss5>(boss5);
		b5.animator = Add<Animator>(boss5);
		b5.St_BossFlag = flag;
		b5.tenmetu = Add<tenmetu>(Obj("Boss5Body", boss5));
		b5.jump_gravity = 1;
		b5.M_skin = 0.1f;
		Add<Collider>(Obj("dead_coli"));
		Add<Collider>(Obj("BossDead"));

		// The ball has a CharacterController, so moving it stops at the ground at y 0. BallBody is
		// a child that moves with the ball.
		GameObject ball = Obj("BoundBall", x: -10, tag: "IsTrigger");
		BoundBall bb = Add<BoundBall>(ball);
		bb.rotat = Obj("BallBody", ball);
		bb.jump_gravity = 1;
		bb.M_skin = 0.1f;
		Add<CharacterController>(ball);
		// BallTurn and EnemyTurn are separate colliders carrying the scripts that turn the ball
		// and the enemy.
		GameObject ballTurn = Obj("BallTurn");
		Add<BoundBall_Change>(ballTurn);
		Add<Collider>(ballTurn);
		GameObject enemyTurn = Obj("EnemyTurn");
		Add<Boss4Change>(enemyTurn);
		Add<Collider>(enemyTurn);

		GameObject jumpBox = Obj("JumpBox");
		Add<Animation>(jumpBox);
		Add<Collider>(jumpBox);
		Add<JumpBox>(jumpBox).jumpBgm = Clip("jump");
		Add<Collider>(Obj("JumpOk"));

		GameObject tekkyuu = Obj("Tekkyuu");
		// Here render is the body GameObject, not a Renderer component.
		Add<tekkyuu>(tekkyuu).render = Obj("TekkyuuBody", tekkyuu);
		GameObject chainGo = Obj("TekkyuuC");
		tekkyuuC chain = Add<tekkyuuC>(chainGo);
		chain.ani = Add<Animation>(chainGo);
		chain.kusariPosi = Obj("ChainPoint", x: 3, y: 1);
		// The chain object starts inactive, while the chain point is placed at (3, 1, 0).
		chain.kusariPa = Obj("Chain", off: true);
		// The two logs are built by Log below at x 0 and x 2.
		chain.maruta1 = Log("Log1", 0);
		chain.maruta2 = Log("Log2", 2);

		GameObject pot = Obj("Pot");
		Add<Animation>(pot);
		Add<Collider>(pot);
		uekibachi flowerPot = Add<uekibachi>(pot);
		flowerPot.obj = Obj("Flower", pot);
		flowerPot.FlowerBgm = Clip("flower");
		Add<Collider>(Obj("Stone"));

		GameObject board = Obj("Board");
		boad hv = Add<boad>(board);
		GameObject wheel = Obj("Wheel");
		Add<Collider>(wheel);
		// The wheel's rotation script starts disabled, and boad's hv field points at it.
		hv.hv = Add<LoopRotation_inver>(wheel, true);
		hv.hv.interval = 1;
		hv.hv.loopinterval = 2;
		hv.hv.z = 5;

		// The Boss3 object is also the point the camera pan returns from, through
		// CameraMoveTurnReturn.
		pan.CameraMoveTurnReturn = Obj("Boss3");
		Add<Boss3_MoveTruen>(pan.CameraMoveTurnReturn);
		Add<CongNext>(Obj("Next")).BossFlag = flag;
		// The spawner at x 4 is given Spark as the object it uses.
		Add<AddAndDestroy>(Obj("Spawner", x: 4)).Obj = Obj("Spark");
		MaterialSet materials = Add<MaterialSet>(Obj("Materials"));
		materials.material1 = new Material { name = "mat1" };
		materials.material2 = new Material { name = "mat2" };
		materials.backGround = new Material { name = "bg" };
		materials.texture1_1 = new Texture { name = "tex1" };
		materials.texture2_2 = new Texture { name = "tex2" };
		materials.texture3_3 = new Texture { name = "tex3" };
		materials.backGroundT = new Texture { name = "bgtex" };
		GameObject sound = Obj("Sound");
		// This looping 2 s ambience clip is the sound the AudioLoop script sits beside.
		AudioSource ambience = Add<AudioSource>(sound);
		ambience.clip = Clip("ambience", 2);
		ambience.loop = true;
		Add<AudioLoop>(sound);
		Add<BigEnemy1>(Obj("BigEnemy"));
	}

	/// <summary>A log that falls: it shakes, then GoalDel takes it down to its goal.</summary>
	static GameObject Log(string name, float x)
	{
		// Each log starts at y 5, and its goal sits at the same x on y 0. Both wiggle and GoalDel
		// start disabled, so neither runs until something turns it on.
		GameObject log = Obj(name, x: x, y: 5);
		Add<Collider>(log);
		DownMaruta down = Add<DownMaruta>(log);
		down.Wiggle = Add<wiggle>(log, true);
		down.GoalDel = Add<GoalDel>(log, true);
		down.GoalDel.Goal = Obj(name + "Goal", x: x);
		return log;
	}

	static void Scroll()
	{
		St st = StageManager(true);
		GameObject camera = Kamera(st, -10);
		DragMove drag = Add<DragMove>(camera);
		// The scroll camera gets three patterns, a light, and start and goal points, with the goal
		// at z 5.
		Mugen_scroll scroll = Add<Mugen_scroll>(Obj("ScrollCamera"));
		scroll.pattern1 = Obj("Pattern1");
		scroll.pattern2 = Obj("Pattern2");
		scroll.pattern3 = Obj("Pattern3");
		scroll.ambientLight = Obj("Light");
		scroll.start_pozi = Obj("ScrollStart");
		scroll.goal_pozi = Obj("ScrollGoal", z: 5);

		// One player object is shared by DragMove, St and the player script, which also gets the
		// scroll camera and the DragMove.
		GameObject player = drag.player = st.player = Obj("Player", tag: "Player");
		Add<Collider>(player);
		Add<MeshFilter>(player);
		CharacterNo character = Add<CharacterNo>(player);
		// CharacterNo's four meshes, ChaNo0 to ChaNo3, are shown on the player's MeshFilter when
		// one is chosen.
		character.ChaNo0 = new Mesh { name = "chara0" };
		character.ChaNo1 = new Mesh { name = "chara1" };
		character.ChaNo2 = new Mesh { name = "chara2" };
		character.ChaNo3 = new Mesh { name = "chara3" };
		player p = Add<player>(player);
		p.ScrollCamera = scroll.gameObject;
		p.DragMove = drag;

		// Tags are set because scripts compare them: Enemy, and TopCollider at y 8.
		Add<Collider>(Obj("Enemy", tag: "Enemy"));
		Add<Collider>(Obj("TopCollider", y: 8, tag: "TopCollider"));
		GameObject bullet = Obj("Bullet", y: -4);
		Add<Bullet1>(bullet);
		Add<Collider>(bullet);
		BulletSelect select = Add<BulletSelect>(Obj("BulletSelect"));
		select.player = player;
		// The fields are found by name with reflection, so BulletSelect needs public fields
		// BullEff1 to BullEff27. Each one receives an inactive Bullet1 to Bullet27 object.
		for (int i = 1; i <= 27; i++)
			typeof(BulletSelect).GetField("BullEff" + i).SetValue(select, Obj("Bullet" + i, off: true));
		Add<Listener>(Obj("Listener"));
	}

	static void Menu()
	{
		// The menu scene has no St or camera, only the menu and two BuySelect items.
		Add<menu_ngui>(Obj("Menu"));
		Add<BuySelect>(Obj("Item1"));
		Add<BuySelect>(Obj("Item2"));
	}
}
