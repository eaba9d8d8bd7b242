// The enemies of each level: the spawn controller's difficulty tables, the kinds its waves draw besides
// the default enemy, where its spawn points stand, and what waits ahead of the player: the basic enemy
// in level 1, one of the other kinds (shooter, flyer, flying shooter, witch...) in the next levels, a
// trigger that wakes two enemies in level 3, a spawner in level 7, and the boss in level 12 with its
// shield, the area its minions come from, the walls of its arena and the secret door it opens.
using UnityEngine;

namespace Example
{
	public static class LevelEnemies
	{
		/// Straight ahead of the player, facing him.
		static readonly Vector3 c_Ahead = new Vector3(0, 0, 12);

		/// What each level's waves draw besides the default enemy, by weight; and what waits ahead.
		static readonly string[][] c_Secondary =
		{
			new string[0],
			new string[] { "Enemy_Jill", "Enemy_Mortimer" },
			new string[] { "Enemy_Jill", "Enemy_Mortimer", "Enemy_Police" },
			new string[] { "Enemy_Jill", "Enemy_Police", "ENE_Enemy_Shooter" },
			new string[] { "Enemy_Mortimer", "Enemy_Police", "ENE_Enemy_Shooter", "ENE_Enemy_Flying" },
			new string[] { "Enemy_Jill", "Enemy_Mortimer", "ENE_Enemy_Shooter", "Enemy_Witch" },
			new string[] { "Enemy_Jill", "Enemy_Police", "ENE_Enemy_Flying", "Enemy_Witch" },
			new string[] { "Enemy_Jill", "Enemy_Mortimer", "Enemy_Hector", "ENE_Enemy_Flying_Shooter" },
			new string[] { "Enemy_Jill", "Enemy_Police", "Enemy_Hector", "ENE_Enemy_Shooter", "Enemy_Witch" },
			new string[] { "Enemy_Jill", "Enemy_Mortimer", "Enemy_Hector", "ENE_Enemy_Flying", "ENE_Enemy_Flying_Shooter" },
			new string[] { "Enemy_Jill", "Enemy_Mortimer", "Enemy_Police", "Enemy_Hector", "Enemy_Witch", "ENE_Enemy_Flying_Shooter" },
			new string[] { "Enemy_Jill", "Enemy_Mortimer" },
		};
		static readonly int[][] c_Weights =
		{
			new int[0],
			new int[] { 3, 2 },
			new int[] { 3, 2, 2 },
			new int[] { 3, 2, 1 },
			new int[] { 2, 2, 1, 1 },
			new int[] { 3, 2, 1, 1 },
			new int[] { 3, 2, 1, 1 },
			new int[] { 3, 2, 1, 1 },
			new int[] { 3, 2, 1, 1, 1 },
			new int[] { 3, 2, 2, 1, 1 },
			new int[] { 3, 2, 2, 2, 1, 1 },
			new int[] { 1, 1 },
		};
		static readonly string[] c_AheadEnemy = { "ENE_Enemy_Base", "ENE_Enemy_Shooter", "Enemy_Mortimer", "ENE_Enemy_Flying", "ENE_Enemy_Flying_Shooter", "Enemy_Witch", null, "Enemy_Hector", "Enemy_Jill", "Enemy_Mortimer", "Enemy_Police", null };

		public static void Setup(int level)
		{
			SCR_Enemy_SpawnController waves = GameObject.Find("EnemySpawnController").GetComponent<SCR_Enemy_SpawnController>();
			// Easy, normal, hard: what the enemy manager gives each enemy, and the speed it changes by.
			waves.Difficulty_Health = new int[] { 100, 150, 200 };
			waves.Difficulty_Damage = new int[] { 10, 15, 20 };
			waves.Difficulty_Speed = new int[] { 75, 85, 95 };
			waves.m_SecondaryEnemies = c_Secondary[level - 1];
			waves.m_SecondaryWeights = (int[])c_Weights[level - 1].Clone();
			waves.m_DefaultWeight = level == 1 ? 100 : 70;
			waves.JillCanRunAtWave = 10;
			// Level 1 is a corridor: its waves come from ahead.
			if (level == 1)
			{
				waves.m_SpawnLocations[0].localPosition = new Vector3(0, 0, 20);
				waves.m_SpawnLocations[1].localPosition = new Vector3(0, 0, 24);
			}

			if (c_AheadEnemy[level - 1] != null)
				Place(c_AheadEnemy[level - 1], c_Ahead);
			if (level == 3)
				TriggerRoom();
			else if (level == 7)
				Spawner();
			else if (level == 12)
				BossArena();
		}

		static SCR_Enemy_Base Place(string name, Vector3 position)
		{
			GameObject go = (GameObject)Object.Instantiate(Resources.Load("Prefabs/Enemies/" + name), position, Quaternion.LookRotation(-Vector3.forward));
			return go.GetComponent<SCR_Enemy_Base>();
		}

		/// Two police stand still in the room ahead until the player walks into it, and again once he leaves.
		/// Their Start waits until then, so the level also has an enemy ahead: the enemy manager's list,
		/// which a police leaving with the scene removes itself from, is made by the first enemy to start.
		static void TriggerRoom()
		{
			GameObject room = Build.Go("EnemyTrigger", null, new Vector3(0, 1, 12.5f));
			BoxCollider box = room.AddComponent<BoxCollider>();
			box.size = new Vector3(12, 2, 15);
			box.isTrigger = true;
			SCR_Enemy_Trigger trigger = room.AddComponent<SCR_Enemy_Trigger>();
			trigger.m_Enemies = new SCR_Enemy_Base[] { Place("Enemy_Police", new Vector3(-2, 0, 14)), Place("Enemy_Police", new Vector3(2, 0, 14)) };
		}

		/// A spawner ahead that sends a Mortimer and a Police each time none of its enemies is near.
		static void Spawner()
		{
			SCR_Enemy_Spawner spawner = Build.Go("EnemySpawner", null, new Vector3(0, 0, 14)).AddComponent<SCR_Enemy_Spawner>();
			spawner.transform.rotation = Quaternion.LookRotation(-Vector3.forward);
			spawner.m_ToSpawn = new GameObject[] { (GameObject)Resources.Load("Prefabs/Enemies/Enemy_Mortimer"), (GameObject)Resources.Load("Prefabs/Enemies/Enemy_Police") };
		}

		/// The boss waits shielded at the far end of a walled arena, which its charges end against; its
		/// minions come from the middle; the secret door in the far wall opens when it dies.
		static void BossArena()
		{
			Transform arena = Build.Go("BossArena").transform;
			Wall(arena, "WallLeft", new Vector3(-15, 3, 22), new Vector3(1, 6, 56));
			Wall(arena, "WallRight", new Vector3(15, 3, 22), new Vector3(1, 6, 56));
			Wall(arena, "WallBack", new Vector3(0, 3, -6), new Vector3(30, 6, 1));
			Wall(arena, "WallFarLeft", new Vector3(-8.5f, 3, 50), new Vector3(13, 6, 1));
			Wall(arena, "WallFarRight", new Vector3(8.5f, 3, 50), new Vector3(13, 6, 1));
			GameObject door = Build.Go("SecretDoor", arena, new Vector3(0, 3, 50));
			door.tag = "Wall";
			door.AddComponent<BoxCollider>().size = new Vector3(4, 6, 1);
			SCR_SecretDoor secret = door.AddComponent<SCR_SecretDoor>();
			Transform spawnArea = Build.Go("BossSpawnArea", arena, new Vector3(0, 0, 26)).transform;
			SCR_Enemy_Boss boss = EnemyPrefabs.Boss("Enemy_Boss", spawnArea, secret);
			boss.transform.position = new Vector3(0, 0, 36);
			boss.transform.rotation = Quaternion.LookRotation(-Vector3.forward);
		}

		static void Wall(Transform parent, string name, Vector3 position, Vector3 size)
		{
			GameObject wall = Build.Go(name, parent, position);
			wall.tag = "Wall";
			wall.AddComponent<BoxCollider>().size = size;
		}
	}
}
