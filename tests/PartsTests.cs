/*
 * Tests single components on objects built by hand in level 2, which is registered with an empty
 * setup so nothing else is in the scene. The constructor loads that level and resets time scale,
 * since other tests leave it stopped or slowed. Make creates a named object, optionally under a
 * parent, and adds the component. Hit is shared by the hit-zone test to fire a 20-damage bullet
 * and read the health left.
 */
using UnityEngine;
using Xunit;

// The engine is one per process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Single parts on a few objects of their own, in an empty scene.
public class PartsTests {
	public PartsTests()
	{
		Engine.levels[2] = delegate { };
		Engine.Load(2);
		Time.timeScale = 1;
	}

	static T Make<T>(string name, GameObject parent = null) where T : Component, new()
	{
		GameObject g = new GameObject(name);
		// Unity's bool conversion skips parenting when no parent is given.
		if (parent)
			g.transform.parent = parent.transform;
		return g.AddComponent<T>();
	}

	[Fact]
	public void EnemyBulletFliesTwoUnitsAFrameAndIsGoneAfterSevenSeconds()
	{
		MoveBullet bullet = Make<MoveBullet>("EnemyBullet");
		// Two frames move the bullet from the origin to z = 4. It still exists after 223 frames
		// and is gone after 225.
		Program.Run(2);
		Assert.Equal(new Vector3(0, 0, 4), bullet.transform.position);
		Program.Run(221);
		Assert.True(bullet.gameObject);
		Program.Run(2);
		Assert.False(bullet.gameObject);
	}

	[Fact]
	public void SniperHitsDamageByZoneAndTheDeadBodyTakesTheEnemysPlace()
	{
		Status status = Make<Status>("Enemy");
		GameObject[] deadBodies = new GameObject[3];
		for (int i = 0; i < 3; i++)
			deadBodies[i] = Engine.Prefab(new GameObject("Dead" + i));
		status.deadBodies = deadBodies;
		AudioClip[] sounds = { new AudioClip { name = "hit" } };
		Hit_Head head = Make<Hit_Head>("Head", status.gameObject);
		Hit_Body body = Make<Hit_Body>("Body", status.gameObject);
		Hit_Normal wall = Make<Hit_Normal>("Wall");
		head.Sounds = body.Sounds = wall.Sounds = sounds;
		// All six jeep fields point at one object so a body hit has something to act on.
		body.FirstJeepAI = body.SecondJeepAI = body.ThirdJeepAI = body.FourthJeepAI = body.FifthJeepAI = body.SixthJeepAI = new GameObject("JeepAI");
		// Static, so it is reset before counting kills.
		PlayerHealthScript.killedNum = 0;
		Program.Run(1);

		// Health starts at 100. A body hit takes 20 (to 80). The wall is not part of the enemy, so
		// health stays 80. A head hit takes 60 (80 to 20), three times the bullet's damage, and a
		// second head hit gives -40, killing the enemy.
		Assert.Equal(80, Hit(body, status));
		Assert.Equal(80, Hit(wall, status));
		Assert.Equal(20, Hit(head, status));
		Assert.Equal(-40, Hit(head, status));
		Assert.False(status.gameObject);
		Assert.True(GameObject.Find("Dead2"));
		Assert.Equal(1, PlayerHealthScript.killedNum);
	}

	// Hits the zone with a bullet of damage 20 and returns the health left; checks the sound and whether the bullet was removed.
	static int Hit(AS_BulletHiter zone, Status status)
	{
		AS_Bullet bullet = Make<AS_Bullet>("Bullet");
		bullet.Damage = 20;
		// The x coordinate comes from the scene count, so each hit's sound has its own position
		// for the check below to find.
		Vector3 point = new Vector3(Engine.scene.Count, 1, 2);
		zone.OnHit(new RaycastHit { point = point }, bullet);
		Program.Run(1);
		Assert.Equal(!(zone is Hit_Head), !bullet.gameObject);
		Assert.Contains(Engine.scene, g => g.name == "One shot audio" && g.transform.position.Equals(point) && g.GetComponent<AudioSource>().isPlaying);
		// Removed here because a head hit leaves the bullet in place.
		Object.Destroy(bullet.gameObject);
		return status.health;
	}

	[Fact]
	public void DeadBodyLooksAtItsRootUnlessSet()
	{
		GameObject root = new GameObject("Root");
		// Body sits under Hips, which sits under Root. With no target set, the ragdoll looks at
		// the top of its hierarchy; a target that is already set is kept.
		AS_RagdollReplace ragdoll = Make<AS_RagdollReplace>("Body", Make<Transform>("Hips", root).gameObject);
		AS_RagdollReplace assigned = Make<AS_RagdollReplace>("Other");
		assigned.LootAtObject = root;
		Program.Run(1);
		Assert.Same(root, ragdoll.LootAtObject);
		Assert.Same(root, assigned.LootAtObject);
	}

	[Fact]
	public void WaterTileTellsItsParentsPartsElseItsOwnWhenRendered()
	{
		GameObject water = new GameObject("Water");
		PlanarReflection reflection = water.AddComponent<PlanarReflection>();
		WaterBase waterBase = water.AddComponent<WaterBase>();
		WaterTile tile = Make<WaterTile>("Tile", water);
		WaterTile alone = Make<WaterTile>("Alone");
		PlanarReflection own = alone.gameObject.AddComponent<PlanarReflection>();
		Camera camera = Make<Camera>("Camera");
		// One frame renders the tiles. A tile under the water object takes its parent's parts, and
		// a lone tile uses its own reflection with no water base. Each reflection and water base
		// records the camera that rendered it.
		Program.Run(1);
		Assert.Same(reflection, tile.reflection);
		Assert.Same(waterBase, tile.waterBase);
		Assert.Same(own, alone.reflection);
		Assert.Null(alone.waterBase);
		Assert.Same(alone.transform, own.tile);
		Assert.Same(camera, own.renderedBy);
		Assert.Same(camera, waterBase.renderedBy);
	}
}
