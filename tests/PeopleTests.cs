/*
 * Runs the game's behaviour scripts on small hand-built scenes and checks tags, positions, speeds,
 * static flags such as Gun.isFired and Score.isMissionFailed, and which objects still exist after
 * a given Run interval. The helpers Body, Walker, Plane and Prefab build the set-ups that recur:
 * an object with a collider, a tagged walker with an agent and animator beside a patrol point, a
 * two-leg plane, and a template for the spawners. The walker tests share SpeedsUpAfterAShot, which
 * sets the static Gun.isFired flag, so it has to run after the walker is built. Most timing checks
 * bracket an expected event, asserting once just before it and once just after.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PeopleTests : GameTest {

	/// <summary>
	/// Places a named, tagged object at depth z and adds a Collider, so blast-radius, trigger and
	/// overlap checks have a shape to hit.
	/// </summary>
	static GameObject Body (string name, float z, string tag = "Untagged") {
		GameObject g = At(name, 0, 0, z, tag);
		g.AddComponent<Collider>();
		return g;
	}

	[Fact]
	public void Drum_BlastKillsEveryTargetWithinItsRadius () {
		LevelHandler level = Level();
		level.StartMission();
		GameObject target = GameObject.Find("Target");
		target.AddComponent<Status>();
		// Far sits at z 40, thirty units from the drum at z 10 and outside its 12 radius, so it
		// keeps its my_target tag and the one expected kill is the level's Target.
		GameObject far = Body("Far", 40, "my_target");
		far.AddComponent<Status>();
		GameObject drum = Body("Drum", 10);
		Hit_bodyDrum blast = drum.AddComponent<Hit_bodyDrum>();
		blast.DamagRedius = 12;
		blast.body = drum;
		level.Fire();
		SceneHost.Frame(0.02f);
		// Right after the blast the kill is counted and the target loses its tag, but the target
		// object is only expected gone after Run(5.1f), while the drum goes at once.
		Assert.Equal(1, Score.totalNumberOfKilled);
		Assert.Equal("Untagged", target.tag);
		Assert.Equal("my_target", far.tag);
		Assert.False(drum);
		Run(5.1f);
		Assert.False(target);
	}

	[Fact]
	public void Chain_DropsTheBoard_WhichGetsItsPush () {
		Level().StartMission();
		GameObject board = At("Board", 0, 5, 10);
		// Gravity starts off and the push starts disabled, so the board stays put at y 5 until the
		// chain is shot. One second later it should be near y 0 and pushed to an x between 0.3 and
		// 0.5 by the power-1000 force along x.
		board.AddComponent<Rigidbody>().useGravity = false;
		AdFor push = board.AddComponent<AdFor>();
		push.enabled = false;
		push.directions = new Vector3(1, 0, 0);
		push.power = 1000;
		GameObject chain = Body("Chain", 10);
		chain.AddComponent<Zanjeer>().board = board;
		Find<LevelHandler>("LevelHandler").Fire();
		Run(1);
		Assert.False(chain);
		Assert.InRange(board.transform.position.y, -1, 1);
		Assert.InRange(board.transform.position.x, 0.3f, 0.5f);
	}

	[Fact]
	public void Controller_FiresWhileTheCrosshairIsOnAPerson () {
		LevelHandler level = Level();
		GameObject target = GameObject.Find("Target");
		// With Target untagged the controller must not fire, and retagging it as Civilian is the
		// only change before the second frame, so the tag alone decides Gun.isFired.
		target.tag = "Untagged";
		At("Controller", 0, 0, 0).AddComponent<ControllerrClass>().playerr = level.player;
		SceneHost.Frame(0.02f);
		Assert.False(Gun.isFired);
		target.tag = "Civilian";
		SceneHost.Frame(0.02f);
		Assert.True(Gun.isFired);
	}

	// A scene with the level's ScoreScript (its checks off), a patrol point 5 ahead, and a walker
	// that has an agent, an animator and the script.
	static T Walker<T> (Action<T> set) where T : MonoBehaviour, new() {
		T script = null;
		Build(() => {
			Scenes.Obj("LevelHandler").AddComponent<ScoreScript>().enabled = false;
			At("Point", 0, 0, 5, "Point");
			GameObject walker = At("Walker", 0, 0, 0, "Civilian");
			walker.AddComponent<NavMeshAgent>();
			walker.AddComponent<Animator>();
			// The script is added last, after the point and the components it looks up exist, and
			// set runs in the same build callback right after it is added.
			script = walker.AddComponent<T>();
			set(script);
		});
		return script;
	}

	/// <summary>
	/// Fetched by name on every access rather than cached, so each test reads the agent of its
	/// current walker.
	/// </summary>
	static NavMeshAgent Agent { get { return Find<NavMeshAgent>("Walker"); } }

	/// <summary>
	/// Callers must build a walker first. The agent speed is expected to go from the configured 1
	/// to 2 within 1.1 s, and the animator's isAttack to be set.
	/// </summary>
	static void SpeedsUpAfterAShot () {
		Gun.isFired = true;
		Run(1.1f);
		Assert.Equal(2, Agent.speed);
		Assert.True(Agent.GetComponent<Animator>().GetBool("isAttack"));
	}

	[Fact]
	public void TargetWalker_SpeedsUpAfterAShot_AndFailsTheMissionOnArrival () {
		Walker<Target_female_behavior>(w => {
			w.speed = 1;
			w.PointsTag = "Point";
			w.animatorObj = w.gameObject;
			w.myTag = "Civilian";
			w.enemy_Type = Target_female_behavior.EnemyType.WalkingEnemy;
		});
		SpeedsUpAfterAShot();
		Assert.False(Score.isMissionFailed);
		// The mission should still be open just after the shot and should fail within a further
		// 1.2 s, once the walker reaches the point 5 ahead.
		Run(1.2f);
		Assert.True(Score.isMissionFailed);
	}

	[Fact]
	public void EnemyWalk_SpeedsUpAfterAShot_AndFailsTheMissionOnArrival () {
		Walker<EnemyWalk>(w => {
			w.speed = 1;
			w.PointsTag = "Point";
			w.animatorObj = w.gameObject;
			w.enemy_Type = EnemyWalk.EnemyType.WalkingEnemy;
		});
		SpeedsUpAfterAShot();
		Assert.False(Score.isMissionFailed);
		Run(1.2f);
		Assert.True(Score.isMissionFailed);
	}

	[Fact]
	public void Civilian_SpeedsUpAfterAShot_AndIsRemovedOnArrival () {
		Walker<CivilianBehavior>(w => {
			w.speed = 1;
			w.PointsTag = "Point";
			w.animatorObj = w.gameObject;
			w.enemy_Type = CivilianBehavior.EnemyType.WalkingEnemy;
		});
		SpeedsUpAfterAShot();
		// Unlike the target walkers, the civilian is expected to be removed on arrival and to
		// leave the mission open.
		Run(1.2f);
		Assert.Null(GameObject.Find("Walker"));
		Assert.False(Score.isMissionFailed);
	}

	[Fact]
	public void Enemy_AfterAShot_HandsOverToItsAttackScript () {
		EnemyBehavior enemy = Walker<EnemyBehavior>(w => {
			w.speed = 1;
			w.PointsTag = "Point";
			w.animatorObj = w.gameObject;
			w.enemy_Type = EnemyBehavior.EnemyType.WalkingEnemy;
			// The handover is by name: scriptToEnable names the disabled NoOpBehaviour added
			// below, and thisScript names the enemy script, which should end up disabled.
			w.scriptToEnable = "NoOpBehaviour";
			w.thisScript = "EnemyBehavior";
			w.gameObject.AddComponent<NoOpBehaviour>().enabled = false;
		});
		SpeedsUpAfterAShot();
		Assert.True(enemy.GetComponent<NoOpBehaviour>().enabled);
		Assert.False(enemy.enabled);
	}

	[Fact]
	public void Walkers_OfTheAttackingType_LeaveItToTheirAttackScript () {
		// Each of the first three scripts gets only its type. With the attacking type none should
		// walk to the point or fail the mission, and a walker must still exist after the three
		// builds.
		Walker<Target_female_behavior>(w => w.enemy_Type = Target_female_behavior.EnemyType.AttackingEnemy);
		Run(0.1f);
		Walker<EnemyWalk>(w => w.enemy_Type = EnemyWalk.EnemyType.AttackingEnemy);
		Run(0.1f);
		Walker<CivilianBehavior>(w => w.enemy_Type = CivilianBehavior.EnemyType.AttackingEnemy);
		Run(0.1f);
		Assert.True(GameObject.Find("Walker"));
		EnemyBehavior enemy = Walker<EnemyBehavior>(w => {
			w.enemy_Type = EnemyBehavior.EnemyType.AttackingEnemy;
			w.scriptToEnable = "NoOpBehaviour";
			w.thisScript = "EnemyBehavior";
			w.gameObject.AddComponent<NoOpBehaviour>().enabled = false;
		});
		Run(0.1f);
		Assert.True(enemy.GetComponent<NoOpBehaviour>().enabled);
		Assert.False(enemy.enabled);
		Assert.False(Score.isMissionFailed);
	}

	[Fact]
	public void Boss_MeetsAtItsPoint_ThenChargesAfterAShot () {
		BossAI boss = Walker<BossAI>(b => {
			b.speed = 1;
			b.runSpeed = 5;
			b.PointsTag = "Point";
			b.myTag = "Civilian";
			b.finalDestination = At("Exit", 0, 0, -10);
		});
		// At speed 1 the boss should reach the point 5 ahead by 2.5 s and stand in its meeting
		// animation with speed 0. The shot then sets runSpeed 5 toward the exit at z -10.
		Run(2.5f);
		Assert.True(boss.GetComponent<Animator>().GetBool("isStartMeeting"));
		Assert.Equal(0, Agent.speed);
		Gun.isFired = true;
		Run(1.1f);
		Assert.Equal(5, Agent.speed);
		Assert.Equal(-10, Agent.destination.z);
		Assert.True(boss.GetComponent<Animator>().GetBool("isAttack"));
	}

	[Fact]
	public void Escaper_FailsTheMissionOnArrival () {
		Walker<EscapingAILevel2>(e => {
			e.runSpeed = 2;
			e.finalDestination = At("Exit", 0, 0, 5);
		});
		// Arrival at the exit 5 ahead is bracketed between 0.9 s and 1.1 s.
		Run(0.9f);
		Assert.False(Score.isMissionFailed);
		Run(0.2f);
		Assert.True(Score.isMissionFailed);
	}

	[Fact]
	public void PathFinder_FailsTheMissionAfterItsLastWaypoint () {
		PathFinderDinoSelection runner = Walker<PathFinderDinoSelection>(p => {
			// There are two waypoints, the first 3 ahead and the second 3 to its side. After the
			// last one the mission fails and moveSpeed should be set to zero.
			p.wayPoints = new[] { At("A", 0, 0, 3), At("B", 3, 0, 3) };
			p.moveSpeed = 3;
			p.my_tag = "Civilian";
			p.rootObj = p.gameObject;
		});
		Run(0.5f);
		Assert.False(Score.isMissionFailed);
		Run(1);
		Assert.True(Score.isMissionFailed);
		Assert.Equal(0, runner.moveSpeed);
	}

	[Fact]
	public void Mover_FollowsItsRail_AndFailsTheMissionAtItsEnd () {
		Mover mover = Walker<Mover>(m => {
			m.rail = At("Rail", 0, 0, 0).AddComponent<Rail>();
			// The rail turns a corner: ten units along z, then ten along x. The checks imply ten
			// units a second, with z near 5 at 0.5 s and x near 5 at 1.5 s. The end is reached
			// between 1.5 s and 2.1 s, where the mission fails.
			m.rail.nodes = new[] { At("N0", 0, 0, 0).transform, At("N1", 0, 0, 10).transform, At("N2", 10, 0, 10).transform };
		});
		Run(0.5f);
		Assert.Equal(5, mover.transform.position.z, 0);
		Run(1);
		Assert.Equal(5, mover.transform.position.x, 0);
		Assert.False(Score.isMissionFailed);
		Run(0.6f);
		Assert.True(Score.isMissionFailed);
	}

	[Fact]
	public void Follower_RunsToItsBoss_AndStopsNearIt () {
		// The boss is 10 ahead. After one second the follower runs at moveSpeed 7, and by two it
		// has stopped between 8 and 8.2 on z, about two units short.
		followBoss follower = Walker<followBoss>(f => f.target = At("Boss", 0, 0, 10));
		Run(1);
		Assert.Equal(7, follower.moveSpeed);
		Run(1);
		Assert.Equal(0, follower.moveSpeed);
		Assert.InRange(follower.transform.position.z, 8, 8.2f);
	}

	// A plane with its first destination 10 ahead and its second at z, handing over to NoOpBehaviour.
	static AiroPlaneAI Plane (float speed, float z, float timeToWait) {
		return Walker<AiroPlaneAI>(a => {
			a.movingSpeed = speed;
			a.destination1 = At("D1", 0, 0, 10).transform;
			a.destination2 = At("D2", 0, 0, z).transform;
			a.timeToWait = timeToWait;
			a.scriptToEnable = "NoOpBehaviour";
			a.thisScript = "AiroPlaneAI";
			a.gameObject.AddComponent<NoOpBehaviour>().enabled = false;
		});
	}

	[Fact]
	public void Plane_FliesTwoLegs_ThenHandsOver () {
		// From speed 40 the movingSpeed should drop to 18–20 within 0.3 s. By 1.8 s the plane
		// should be near the second destination at z 20, past its 0.5 s wait, and handed over.
		AiroPlaneAI plane = Plane(40, 20, 0.5f);
		Run(0.3f);
		Assert.InRange(plane.movingSpeed, 18, 20);
		Run(1.5f);
		Assert.InRange(plane.transform.position.z, 19, 20);
		Assert.True(plane.GetComponent<NoOpBehaviour>().enabled);
		Assert.False(plane.enabled);
		// A slower second plane, with a shorter second leg and no wait, must also reach the
		// handover within three seconds.
		plane = Plane(20, 16, 0);
		Run(3);
		Assert.True(plane.GetComponent<NoOpBehaviour>().enabled);
	}

	[Fact]
	public void Animal_RunsWhileTagged_AndBrakesAfterARetag () {
		AnimalController animal = Walker<AnimalController>(a => {
			a.rootTag = "Civilian";
			a.runSpeed = 10;
		});
		Run(1);
		// While it carries its rootTag it covers ten units of z in one second at runSpeed 10.
		// Changing the tag should set runSpeed to zero within 0.1 s.
		Assert.Equal(10, animal.transform.position.z, 1);
		animal.tag = "Untagged";
		Run(0.1f);
		Assert.Equal(0, animal.runSpeed);
	}

	[Fact]
	public void Car_StopsAfterItsStopTime () {
		CarAILvl2 car = Walker<CarAILvl2>(c => {
			c.rootTag = "Civilian";
			c.runSpeed = 10;
			c.stopTime = 1;
		});
		// The stopTime of 1 is bracketed: full speed at 0.9 s and zero at 1.1 s.
		Run(0.9f);
		Assert.Equal(10, car.runSpeed);
		Run(0.2f);
		Assert.Equal(0, car.runSpeed);
	}

	static GameObject Prefab (string name, string tag) {
		// The template hangs under a Prefabs object made with the same false flag that keeps
		// Police and Target inactive in the other tests. Copies take the name with (Clone)
		// appended.
		GameObject g = Scenes.Obj(name, Scenes.Obj("Prefabs", null, false));
		g.tag = tag;
		return g;
	}

	[Fact]
	public void Spawn_SendsCarsWithARandomSpeed () {
		Build(() => {
			AnimalController car = Prefab("Car", "Car").AddComponent<AnimalController>();
			car.rootTag = "Car";
			At("Spawner", 5, 0, 0).AddComponent<Spawn>().CarPrefabs = new[] { car.gameObject };
		});
		// The first car should appear between 2.9 s and 5.1 s, at the spawner's x of 5, with a
		// runSpeed from 20 to 40.
		Run(2.9f);
		Assert.Null(GameObject.Find("Car(Clone)"));
		Run(2.2f);
		AnimalController copy = Find<AnimalController>("Car(Clone)");
		Assert.InRange(copy.runSpeed, 20, 40);
		Assert.Equal(5, copy.transform.position.x);
	}

	[Fact]
	public void CivilianGenerator_SpawnsUpToItsCap () {
		Build(() => {
			At("Gen", 0, 0, 0, "civilianGen");
			civilianGenerator generator = Scenes.Obj("Generator").AddComponent<civilianGenerator>();
			generator.civilian = new[] { Prefab("Man", "Civilian") };
			generator.maximumLenght = 2;
		});
		// There should be one civilian by 2.1 s and, after 20 more seconds, exactly two, which is
		// the maximumLenght cap.
		Run(2.1f);
		Assert.Single(GameObject.FindGameObjectsWithTag("Civilian"));
		Run(20);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Civilian").Length);
	}

	[Fact]
	public void EnemyGeneratorLevel7_SpawnsCivilians_UntilTheTargetAppearsAndTheDummyGoes () {
		GameObject target = null, dummy = null;
		Build(() => {
			target = Scenes.Obj("Target", null, false);
			dummy = Scenes.Obj("Dummy");
			EnemyGenerator_lvl7 generator = Scenes.Obj("Generator").AddComponent<EnemyGenerator_lvl7>();
			generator.civilian = new[] { Prefab("Man", "Civilian") };
			generator.target = target;
			generator.dummyTarget = dummy;
			generator.genPoint = At("Gen", 0, 0, 0);
			generator.maximumLenght = 3;
		});
		// After a minute the hidden target must be active and the dummy destroyed, and the
		// civilian count stays within the cap of 3.
		Run(60);
		Assert.True(target.activeSelf);
		Assert.False(dummy);
		Assert.InRange(GameObject.FindGameObjectsWithTag("Civilian").Length, 0, 3);
	}

	[Fact]
	public void BossWall_WhenTheBossArrives_ThePoliceCarComesAndTheBossGoes () {
		GameObject boss = null, police = null;
		Build(() => {
			police = Scenes.Obj("Police", null, false);
			boss = At("Boss", 0, 0, 0);
			// Only the boss is moved later, so the detector must go with it for its trigger to
			// meet the Exit-tagged body at z 5.
			BossDetectorWal wall = Scenes.Add<BossDetectorWal>("Detector", boss);
			wall.police_car = police;
			wall.detectionTag = "Exit";
			wall.gameObject.AddComponent<Collider>().isTrigger = true;
			Body("ExitPoint", 5, "Exit");
		});
		SceneHost.Frame(0.02f);
		Assert.False(police.activeSelf);
		// At z 0 nothing touches the exit. Moving the boss to 4.5 makes contact within one frame,
		// which should activate the police car and remove the boss.
		boss.transform.position = new Vector3(0, 0, 4.5f);
		SceneHost.Frame(0.02f);
		Assert.True(police.activeSelf);
		Assert.False(boss);
	}

	[Fact]
	public void PlayerWall_RemovesCarsDrivingIntoIt () {
		GameObject car = null;
		Build(() => {
			Scenes.Obj("LevelHandler");
			Body("Wall", 5).AddComponent<PlayerDetectoreWall>().GetComponent<Collider>().isTrigger = true;
			car = Body("Car", 0, "Car");
			AnimalController drive = car.AddComponent<AnimalController>();
			drive.rootTag = "Car";
			drive.runSpeed = 10;
		});
		// At runSpeed 10 the car is near z 3 after 0.3 s, short of the wall at 5. It reaches the
		// wall by 0.5 s, when it should be destroyed.
		Run(0.3f);
		Assert.True(car);
		Run(0.2f);
		Assert.False(car);
	}

	[Fact]
	public void CameraShake_ShakesAndSettles () {
		CameraShake shake = null;
		Build(() => shake = Scenes.Add<CameraShake>("Camera"));
		// A shake of -1 shows in full on the first frame and should decay to within 0.01 of zero
		// over two seconds.
		shake.setShake(-1);
		SceneHost.Frame(0.02f);
		Assert.Equal(-1, shake.transform.position.y, 3);
		Run(2);
		Assert.InRange(Math.Abs(shake.ShakeY), 0, 0.01f);
	}

	[Fact]
	public void ArrowIndicator_BobsBackAndForth () {
		ArrowIndicator arrow = null;
		Build(() => {
			arrow = Scenes.Add<ArrowIndicator>("Arrow");
			arrow.temp = new Vector3(0, 1, 0);
		});
		Run(1);
		// With temp one unit up, the arrow should be near y -1 after one second and back near 0
		// after two.
		Assert.Equal(-1, arrow.transform.position.y, 1);
		Run(1);
		Assert.Equal(0, arrow.transform.position.y, 1);
	}

	[Fact]
	public void Rotacion_TurnsItsPointAboutY () {
		Rotacion spin = null;
		Build(() => {
			spin = Scenes.Add<Rotacion>("Spin");
			spin.targetPosition = new Vector3(1, 0, 0);
			spin.velocidad = 90;
		});
		SceneHost.Frame(0.02f);
		// One frame at velocidad 90 should put the point at z -1.
		Assert.Equal(-1, spin.transform.position.z, 3);
	}

	[Fact]
	public void TireRotate_SpinsAboutX () {
		TireRotate tire = null;
		Build(() => {
			tire = Scenes.Add<TireRotate>("Tire");
			tire.speed = 30;
		});
		Run(1);
		// After one second at speed 30 the tire's forward axis should point straight up.
		Assert.Equal(1, tire.transform.forward.y, 2);
	}

	[Fact]
	public void LookAt_FacesItsTarget () {
		Build(() => Scenes.Add<LookAt>("Eye").target = At("Seen", 10, 0, 0));
		SceneHost.Frame(0.02f);
		// A target ten units along x should turn the eye's forward to +x after one frame.
		Assert.Equal(1, GameObject.Find("Eye").transform.forward.x, 3);
	}

	[Fact]
	public void TypeWriter_TypesItsMessage () {
		TextMesh sign = null;
		Build(() => {
			sign = Scenes.Add<TextMesh>("Sign");
			TypeWr typer = sign.gameObject.AddComponent<TypeWr>();
			typer.msgHolder = "Go!";
			typer.delay = 0.1f;
			typer.start_after_time = 0.5f;
		});
		// The old text is set after the build to show that the typer clears it. It should be empty
		// just after the 0.5 s start delay, a prefix of Go! while typing, and the full message a
		// second later.
		sign.text = "old";
		Run(0.55f);
		Assert.Equal("", sign.text);
		Run(0.2f);
		Assert.Equal("Go!".Substring(0, sign.text.Length), sign.text);
		Run(1);
		Assert.Equal("Go!", sign.text);
	}

	[Fact]
	public void AdForceRandom_PushesAndSpinsOnce () {
		Rigidbody body = null;
		Build(() => {
			body = Scenes.Add<Rigidbody>("Piece");
			body.useGravity = false;
			body.gameObject.AddComponent<AdForce_random>();
		});
		SceneHost.Frame(0.02f);
		// The velocity from the first frame is kept and compared a second later, and with gravity
		// off any change would mean a second push. Each axis must fall between 0.399 and 0.981.
		Vector3 speed = body.velocity;
		Run(1);
		Assert.Equal(speed, body.velocity);
		foreach (float v in new[] { speed.x, speed.y, speed.z })
			Assert.InRange(v, 0.399f, 0.981f);
	}

	[Fact]
	public void Sounds_PlayThroughTheListener () {
		Level();
		SoundPlayerScript sound = Find<SoundPlayerScript>("LevelHandler");
		sound.PlayButtonClickSound();
		sound.PlayEnemyDeathSound();
		// Both sounds are checked through the captured output, in the order they were called.
		Assert.Contains("Sound: button" + Environment.NewLine + "Sound: enemy death", Out.ToString());
	}
}
