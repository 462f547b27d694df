/*
 * Builds the race's objects in code and registers them as prefabs by path: two environments, the
 * spawn row, a label, seven player cars and seven opponents. It also builds the traffic and item
 * templates that RaceScenes adds under the SituationManager. Small helpers (At, Off, Mesh, Runner,
 * Trigger) return their object so one line can position, hide and equip it. Names matter: Part
 * looks children up by path such as "Model/Car/Body", and Box turns a side and tag into an
 * ECollider member name. Renaming a child or tag therefore breaks those lookups or the parse.
 */
using System;
using UnityEngine;
using Common;
using EC = aBehaviour.ECollider;

// The race's prefabs (under the paths GameManager loads) and the factories' traffic and item templates.
// Lanes are 8 apart; the cars start at z -400 (as the camera views expect), the traffic is laid from z 100 and the coins from z 0.
public static class Prefabs
{
	const string Path = "Prefab/Stage_001_scene/";
	const float StartZ = -400f;
	/// <summary>
	/// Index 3 is x 8, the lane the opponents start in.
	/// </summary>
	static readonly float[] Lanes = { -16f, -8f, 0f, 8f, 16f };
	static readonly string[] Cars = { "P_Mazda3", "P_BMW_X6", "P_Tesla_Roadter", "P_HSV_GTS_E_Series_3_MY11", "P_AudiR8", "P_Ferrari_458", "P_Lamboghini_Reventon" };

	public static void Register()
	{
		Engine.RegisterPrefab(Path + "Environment_01", () => Environment("Environment_01", 17f));
		Engine.RegisterPrefab(Path + "Environment_02", () => Environment("Environment_02", 27f));
		Engine.RegisterPrefab(Path + "Spawns", Spawns);
		Engine.RegisterPrefab(Path + "Label", () => Build.Obj("Label"));
		foreach (string car in Cars) Engine.RegisterPrefab(Path + "Player/" + car, () => Player(car));
		// Copying i into n gives each lambda its own index; capturing i directly would make every
		// factory build Opponent7 once the loop has ended.
		for (int i = 0; i < 7; i++) { int n = i; Engine.RegisterPrefab(Path + "Opponent/Opponent" + n, () => Opponent(n)); }
	}

	static GameObject Environment(string name, float limit)
	{
		GameObject env = Build.Obj(name);
		// The environment sits at z -450, so road piece i (local z 100i) lies at world z -450 +
		// 100i, from -450 to 450. The Go line at local 60 lands at -390, ten ahead of the cars'
		// -400 start, and the Goal at local 560 lands at 110.
		env.transform.position = new Vector3(0, 0, StartZ - 50f);
		RoadController road = Build.Add<RoadController>(env);
		road.m_RoadPool = new GameObject[10];
		for (int i = 0; i < road.m_RoadPool.Length; i++) road.m_RoadPool[i] = At(Mesh(Build.Obj("Road_" + i, env, "Road")), 0, 0, i * 100f);
		// The side walls sit at plus or minus the limit: 17 for Environment_01 and 27 for
		// Environment_02.
		road.m_SideLimitLeft = Limit("SideLimitLeft", env, -limit);
		road.m_SideLimitRight = Limit("SideLimitRight", env, limit);
		road.m_Go = Line("Go", env, 60f);
		Build.Add<aBehaviourGo>(road.m_Go);
		road.m_Goal = Line("Goal", env, 560f);
		Build.Add<aBehaviourGoal>(road.m_Goal);
		return env;
	}

	static GameObject Limit(string name, GameObject env, float x)
	{
		// Local z 50 puts each wall at world z -400, level with the cars' start.
		GameObject go = At(Build.Obj(name, env), x, 0, 50f);
		Trigger(go, new Vector3(2, 10, 2000), true);
		Build.Add<aBehaviour>(go)._ColliderName = EC.LimitSideCollider;
		return go;
	}

	static GameObject Line(string name, GameObject env, float z)
	{
		GameObject go = Runner(At(Build.Obj(name, env), 0, 0, z));
		Trigger(go, new Vector3(40, 10, 2), true);
		return go;
	}

	static GameObject Spawns()
	{
		GameObject go = At(Build.Obj("Spawns"), 0, 0, 100f);
		SpawnController s = Build.Add<SpawnController>(go);
		s.m_pSpawnPoints = new GameObject[Lanes.Length];
		// Spawn point i sits at x Lanes[i], so the five points span x -16 to 16.
		for (int i = 0; i < Lanes.Length; i++) s.m_pSpawnPoints[i] = At(Build.Obj("SpawnPoint_" + i, go), Lanes[i], 0, 0);
		return go;
	}

	static GameObject Player(string name)
	{
		GameObject p = Car(name, "Player", 0f);
		// MainCollider is the Box that Colliders named; the shield starts inactive at the car's
		// centre.
		GameObject main = p.transform.Find("MainCollider").gameObject, shield = Off(At(Build.Obj("Shield", p), 0, 0, 0));
		aBehaviour hit = main.GetComponent<aBehaviour>();
		// Bind builds the collider behaviour's missing references under the collider object,
		// including the two hit particles that are then switched off.
		Build.Bind(hit);
		hit.m_particleVacham1.SetActive(false);
		hit.m_particleVacham2.SetActive(false);
		Trigger(shield, new Vector3(4, 2, 8), true);
		Build.Add<aBehaviour>(shield)._ColliderName = EC.ShieldCollider;
		Build.Bind(Build.Add<ShieldPower>(shield));
		Build.Add<AnimatedReflection>(Part(p, "Model/Car/Body"));
		p.GetComponent<SpeedInfo>().m_PlayerPartical = Coins(Build.Obj("CoinParticles", p));
		Build.Add<SpeedController>(p);
		Build.Add<PlayerTurn>(p).m_Animator = Part(p, "Model");
		BehaviourInvisible inv = Build.Add<BehaviourInvisible>(p);
		// Fields set by hand before Bind are kept, since Bind fills only those still null.
		inv.m_Childs = new GameObject[] { main };
		inv.m_PlayerComponents = new GameObject[0];
		inv.m_playerBody = Part(p, "Model/Car/Body");
		inv.m_playerAlpha = Part(p, "Model/Car/Alpha");
		inv.m_playerLight = Part(p, "Model/Car/Light");
		inv.m_playerWheels = Part(p, "Wheels");
		inv.m_playerWheelsHigh = Part(p, "WheelsHigh");
		Build.Bind(inv);
		BehaviourSafe safe = Build.Add<BehaviourSafe>(p);
		safe.m_Shield = shield;
		safe.m_Player = p;
		Build.Bind(safe);
		BehaviourMagnet magnet = Build.Add<BehaviourMagnet>(p);
		magnet.m_Coins = new GameObject[0];
		// The magnet's remaining time starts equal to its effect time.
		magnet.m_fRemainTime = magnet.m_fEffectTime;
		Build.Add<BehaviourSpeedUp>(p).m_NitroParticle = Off(Build.Obj("Nitro", p));
		BehaviourStun stun = Build.Add<BehaviourStun>(p);
		stun._blueBrake = Fx("BlueBrake", p);
		stun._blueBrake2 = Fx("BlueBrake2", p);
		Build.Bind(stun);
		Build.Add<BehaviourKnockBackLand>(p);
		Build.Add<BehaviourUpdateCoin_Gold>(p);
		Build.Add<BehaviourDestroyed>(p);
		return p;
	}

	static GameObject Opponent(int n)
	{
		// Car already adds a SpeedInfo, so Runner is told below not to add a second one.
		GameObject o = Car("Opponent" + n, "Opponent", Lanes[3]);
		Build.Add<aBehaviourTurnWhenHit>(Part(o, "MainCollider"));
		Build.Bind(o.GetComponent<SpeedInfo>());
		Build.Add<SpeedController>(o);
		Build.Add<Turn>(o);
		Build.Add<BehaviourAutoTurn>(o);
		Build.Add<BehaviourKnockBackLand>(o);
		Build.Add<BehaviourSpeedUp>(o).m_NitroParticle = Off(Build.Obj("Nitro", o));
		Runner(o, false);
		return o;
	}

	// a racing car: rigidbody, its five colliders (the main one a trigger), model with body, wheels, and SpeedInfo
	static GameObject Car(string name, string tag, float x)
	{
		// With no parent, the local position is the world position: (x, 0, -400).
		GameObject car = At(Build.Obj(name, null, tag), x, 0, StartZ);
		Build.Add<Rigidbody>(car);
		Colliders(car, tag, true);
		GameObject model = Build.Obj("Model", car), mesh = Build.Obj("Car", model);
		Build.Add<Animator>(model);
		foreach (string part in new[] { "Body", "Alpha", "Light" }) Mesh(Build.Obj(part, mesh));
		GameObject low = Mesh(Build.Obj("Wheels", car)), high = Off(Mesh(Build.Obj("WheelsHigh", car)));
		// The low and high wheel sets each get four WheelRun wheels, and only the low set starts
		// active.
		foreach (GameObject w in new[] { low, high })
			for (int i = 0; i < 4; i++) Build.Add<WheelRun>(Mesh(Build.Obj("Wheel_" + i, w)));
		SpeedInfo si = Build.Add<SpeedInfo>(car);
		si.m_PlayerBody = Part(car, "Model/Car/Body");
		si.m_WheelsLow = low;
		si.m_WheelsHigh = high;
		return car;
	}

	static void Colliders(GameObject car, string kind, bool mainTrigger)
	{
		// Only the main box can be a trigger: players and opponents pass true, while traffic cars
		// pass false and keep it solid.
		Box(car, "Main", kind, Vector3.zero, new Vector3(3, 2, 6), mainTrigger);
		Box(car, "Back", kind, new Vector3(0, 0, -3.5f), new Vector3(2, 2, 1), false);
		Box(car, "Front", kind, new Vector3(0, 0, 3.5f), new Vector3(2, 2, 1), false);
		Box(car, "Left", kind, new Vector3(-2f, 0, 0), new Vector3(1, 2, 5), false);
		Box(car, "Right", kind, new Vector3(2f, 0, 0), new Vector3(1, 2, 5), false);
	}

	static GameObject Box(GameObject car, string side, string kind, Vector3 at, Vector3 size, bool trigger)
	{
		// Name and tag are both side + "Collider", such as "FrontCollider". The ECollider member
		// is side + "Collider" + kind, such as "FrontColliderOpponent" or "SpeedUpColliderRed".
		// Enum.Parse throws ArgumentException when that member is missing, so each tag used needs
		// five members, and traffic tags need six.
		GameObject go = Build.Obj(side + "Collider", car, side + "Collider");
		go.transform.localPosition = at;
		Trigger(go, size, trigger);
		Build.Add<aBehaviour>(go)._ColliderName = (EC)Enum.Parse(typeof(EC), side + "Collider" + kind);
		return go;
	}

	// CEnemyFactory on the object tagged Enemy, its car templates kept off beside the pools
	public static void Traffic(GameObject situations)
	{
		GameObject go = Build.Obj("EnemyCollection", situations, "Enemy");
		CEnemyFactory f = Build.Add<CEnemyFactory>(go);
		// Each colour has one inactive template under EnemyCollection. OtherCarKing is tagged Red
		// but typed Red1, so its colliders parse the same Red members as OtherCarHulk.
		f.m_pBlueTemplate = new[] { Enemy("OtherCar_001", "Blue", EEnemy.Blue, go) };
		f.m_pGreenTemplate = new[] { Enemy("OtherCar_Bear_01", "Green", EEnemy.Green, go) };
		f.m_pRedTemplate = new[] { Enemy("OtherCarHulk", "Red", EEnemy.Red, go) };
		f.m_pRed1Template = new[] { Enemy("OtherCarKing", "Red", EEnemy.Red1, go) };
	}

	static GameObject Enemy(string name, string tag, EEnemy type, GameObject parent)
	{
		GameObject car = Off(Build.Obj(name, parent, tag));
		Build.Add<Rigidbody>(car);
		CEnemy e = Build.Add<CEnemy>(car);
		e.m_type = type;
		e.m_CenterOfEnemy = Build.Obj("Center", car);
		e.m_modelHight = Mesh(Build.Obj("ModelHigh", car));
		Build.Add<Animator>(e.m_modelHight);
		// Only the high model starts active; the medium and low models start off.
		e.m_modelMedium = Off(Mesh(Build.Obj("ModelMedium", car)));
		e.m_modelLow = Off(Mesh(Build.Obj("ModelLow", car)));
		Colliders(car, tag, false);
		e.m_MainCollider = Part(car, "MainCollider");
		e.m_BackCollider = Part(car, "BackCollider");
		e.m_FrontCollider = Part(car, "FrontCollider");
		e.m_LeftCollider = Part(car, "LeftCollider");
		e.m_RightCollider = Part(car, "RightCollider");
		// The wide speed-up trigger is added after the five colliders and gets its own
		// aBehaviourSpeedUp.
		e.m_SpeedUpCollider = Box(car, "SpeedUp", tag, Vector3.zero, new Vector3(13.5f, 2, 10), true);
		Build.Add<aBehaviourSpeedUp>(e.m_SpeedUpCollider);
		Build.Add<SpeedInfo>(car);
		Build.Add<SpeedController>(car);
		Build.Add<Turn>(car);
		Build.Add<BehaviourAutoTurn>(car);
		Build.Add<BehaviourKnockOut>(car);
		Runner(car, false);
		return car;
	}

	// CItemFactory with its item templates (off, 1 above the road); the pools are laid beside them
	public static void Items(GameObject situations)
	{
		GameObject go = Build.Obj("ItemCollection", situations);
		CItemFactory f = Build.Add<CItemFactory>(go);
		f.m_pCoinTemplate = Item("Coin", "Coin", EItem.Coin, EC.CoinCollider, go);
		// Arm marks the behaviour active, and each coin pickup carries an amount of 1.
		Arm<aBehaviourUpdateCoin>(f.m_pCoinTemplate).m_pnAmount = 1;
		f.m_pItemDiamondTemplate = Item("Gold", "Gold", EItem.ItemDiamond, EC.GoldCollider, go);
		Arm<aBehaviourUpdateCoin_Gold>(f.m_pItemDiamondTemplate).m_pnAmountGold = 1;
		f.m_pItemInvisibleTemplate = Item("ItemInvisible", "ItemBox", EItem.ItemInvisible, EC.ItemInvisibleCollider, go);
		Arm<aBehaviourInvisible>(f.m_pItemInvisibleTemplate);
		f.m_pItemMagnetTemplate = Item("ItemMagnet", "ItemBox", EItem.ItemMagnet, EC.ItemMagnetCollider, go);
		Arm<aBehaviourMagnet>(f.m_pItemMagnetTemplate);
		f.m_pItemSealTemplate = Item("ItemSeal", "ItemBox", EItem.ItemSeal, EC.ItemShieldCollider, go);
		Arm<aBehaviourSafe>(f.m_pItemSealTemplate);
		// The random box carries all three effect behaviours, but through Add rather than Arm, so
		// their m_bIsActive is not set here.
		GameObject box = f.m_pItemRandomTemplate = Item("ItemBoxRandom", "ItemBox", EItem.ItemRandom, EC.ItemRandomCollider, go);
		Build.Add<ItemRandom>(box);
		Build.Add<aBehaviourInvisible>(box);
		Build.Add<aBehaviourMagnet>(box);
		Build.Add<aBehaviourSafe>(box);
		f.m_pSpeedUpLaneTemplate = Item("SpeedUpLane", "SpeedUpLane", EItem.SpeedUpLane, EC.SpeedUpLaneCollider, go);
		// Item gave every template a 2x2x2 collider; the lane's is stretched to 4x1x30.
		f.m_pSpeedUpLaneTemplate.GetComponent<Collider>().size = new Vector3(4, 1, 30);
		Build.Add<aBehaviourSpeedUp>(f.m_pSpeedUpLaneTemplate);
	}

	static GameObject Item(string name, string tag, EItem type, EC kind, GameObject parent)
	{
		// Each item template sits one unit above its parent's origin, inactive, and carries its
		// own SpeedInfo from Runner.
		GameObject go = Runner(Off(At(Build.Obj(name, parent, tag), 0, 1, 0)));
		Build.Add<CItem>(go).m_type = type;
		Trigger(go, new Vector3(2, 2, 2), true);
		Build.Add<aBehaviour>(go)._ColliderName = kind;
		return go;
	}

	static T Arm<T>(GameObject go) where T : Item
	{
		// Sets m_bIsActive on the new item behaviour and returns it so the caller can set amounts.
		T item = Build.Add<T>(go);
		item.m_bIsActive = true;
		return item;
	}

	// the coin pick-up sparkles: a CoinController over ten particle systems
	public static GameObject Coins(GameObject go)
	{
		CoinController c = Build.Add<CoinController>(go);
		// The array's length comes from CoinController itself, and the loop puts one particle
		// object in each slot.
		for (int i = 0; i < c.m_MoneyUpParticle.Length; i++) c.m_MoneyUpParticle[i] = Fx("MoneyUp_" + i, go);
		return go;
	}

	// moves back with the road: its own SpeedInfo against the player's (BehaviourRun)
	static GameObject Runner(GameObject go, bool speedInfo = true)
	{
		if (speedInfo) Build.Add<SpeedInfo>(go);
		Build.Add<BehaviourRun>(go).m_v3Direction = Vector3.forward;
		return go;
	}

	static void Trigger(GameObject go, Vector3 size, bool trigger)
	{
		// Each call adds another Collider, so Trigger runs once per object; Items later resizes
		// the lane's collider through GetComponent.
		Collider b = Build.Add<Collider>(go);
		b.size = size;
		b.isTrigger = trigger;
	}

	public static GameObject Fx(string name, GameObject parent)
	{
		GameObject go = Build.Obj(name, parent);
		Build.Add<ParticleSystem>(go);
		return go;
	}

	static GameObject Mesh(GameObject go)
	{
		Build.Add<Renderer>(go).material = new Material();
		return go;
	}

	static GameObject At(GameObject go, float x, float y, float z)
	{
		// The position is parent-relative, which is the world position for an object without a
		// parent.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static GameObject Off(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static GameObject Part(GameObject go, string path)
	{
		// A missing path makes Find return null and .gameObject throw, so paths must match the
		// names Car builds.
		return go.transform.Find(path).gameObject;
	}
}
