/*
 * Builds and rebuilds a tile board for a Unity scene as a flat list of TileInfo cells, each tagged
 * "None", "Start", "Trap", "Wall" or "Coin" and indexed as column * MaxSizeY + row. A build marks
 * a 2x2 start block under the player, claims non-overlapping trap blocks, and shuffles the
 * unclaimed cells. From those cells it places walls only where every non-wall cell stays reachable
 * from the map centre. It then drops one coin and spawns prefabs under named child holders. Update
 * polls PlayerManager flags each frame to move the coin, clear the board, reset to level one or
 * advance a level with a larger board and more traps. Tiles, the claim lists and Trap_SnC are
 * shared by these steps, so the call order inside each build matters, and GameOver empties them
 * between boards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One board cell: a position and a text tag. Because it is a struct held in a List, a cell is
/// changed by writing a whole new TileInfo back at its index. Tiles stores world-space cell centres
/// in it, while Tile_Temp and the shuffle queue reuse the type for grid column/row pairs.
/// </summary>
public struct TileInfo
{
	public Vector2 position;
	public string info;

	public TileInfo(Vector2 pos,string inf)
	{
		position = pos;
		info = inf;
	}
}

/// <summary>
/// One trap batch: the side length of a square block and how many such blocks to place.
/// </summary>
public struct Trap_SC
{
	public int size;
	public int count;

	public Trap_SC(int siz, int cou)
	{
		size = siz;
		count = cou;
	}
}

public class MapTools : MonoBehaviour 
{
	public Transform tilePrefab;
	public Transform tilePrefab2;
	public GameObject RollingStones;
	public GameObject Walls_Suburb;
	public float Mapsize = 1;
	public int TrapCount_3x3 = 2;
	public int TrapCount_1x1 = 2;
	/// <summary>
	/// Number of 1x1 traps, counted from the last ones placed, that use prefabs from index 2 upward
	/// of Trap1_1ObjList; Create_Trap caps it at the 1x1 count.
	/// </summary>
	public int HidrancedTrap1;

	float MaxSize = 15;
	public int SetMaxSizeX = 15;
	public int SetMaxSizeY = 10;
	/// <summary>
	/// Working board size, copied from SetMaxSizeX/Y in setTiles and capped at 44 columns and 21
	/// rows.
	/// </summary>
	int MaxSizeX = 44;
	int MaxSizeY = 21;
	/// <summary>
	/// Highest column and row index, one less than the sizes.
	/// </summary>
	int MaxMapsizeX = 0;
	int MaxMapsizeY = 0;
	/// <summary>
	/// Fraction of all tiles tried as walls; attempts can be rejected, so fewer walls may appear.
	/// </summary>
	[Range(0, 1)]
	public float obstaclePercent;
	public int seed;
	/// <summary>
	/// Anchor (lowest index, bottom-left cell) of the block most recently drawn by RndSetting;
	/// CreateTrap_toSize reads it after ConpareRange has settled.
	/// </summary>
	public int RndNum;

	/// <summary>
	/// Board cells indexed column * MaxSizeY + row; with 10 rows, column 2 row 3 is index 23.
	/// </summary>
	List<TileInfo> Tiles = new List<TileInfo>();
	/// <summary>
	/// Anchors of placed trap blocks in creation order, 3x3 blocks before 1x1; Create_Trap reads
	/// them from the end.
	/// </summary>
	public List<int> RndNumTest = new List<int>();
	/// <summary>
	/// Every claimed cell index: the four start cells first, then each trap block's cells in
	/// creation order.
	/// </summary>
	List<int> RndNumsetTrap = new List<int>();
	/// <summary>
	/// Cell indices of the block currently being drawn.
	/// </summary>
	List<int> m_Temp = new List<int>();
	List<TileInfo> Tile_Temp = new List<TileInfo>();
	/// <summary>
	/// Indices of the 2x2 start block.
	/// </summary>
	List<int> StartPoint = new List<int>();

	/// <summary>
	/// One entry per CreateTrap_toSize call, 3x3 first then 1x1; Create_Trap reads the last two
	/// entries and then clears the list.
	/// </summary>
	public List<Trap_SC> Trap_SnC = new List<Trap_SC>();
	public List<GameObject> Trap1_1ObjList = new List<GameObject>();
	public List<GameObject> Trap3_3ObjList = new List<GameObject>();
	/// <summary>
	/// Unclaimed cells as grid column/row pairs in shuffled order.
	/// </summary>
	private Queue<TileInfo> shuffledTileCoords;
	/// <summary>
	/// Grid column/row of the centre cell, origin of the reachability flood fill and never a wall;
	/// (7, 4) on a 15x10 board.
	/// </summary>
	private Vector2 MapCenter;

	GameObject Trap1;
	GameObject Trap3;
	GameObject Trap5;
	GameObject CoinObj;
	/// <summary>
	/// Index of the tile holding the coin, kept so ChangeCoin can free it.
	/// </summary>
	int SetCoinNum;

	/// <summary>
	/// Border ring positions from CreateSuburb; only GameOver empties it.
	/// </summary>
	List<Vector2> pos = new List<Vector2>();

	/// <summary>
	/// Runs on every enable; CoinObj feeds ItemCreate, and HidrancedTrap1 is set back to 2,
	/// replacing any inspector value.
	/// </summary>
	void OnEnable()
	{
		Trap1 = Resources.Load<GameObject>("03.Prefabs/Trap/Trap1_1/trap_B_1");
		Trap3 = Resources.Load<GameObject>("03.Prefabs/Trap/BiteTrap");
		Trap5 = Resources.Load<GameObject>("03.Prefabs/Trap/trab_C");
		CoinObj = Resources.Load<GameObject>("03.Prefabs/Coin/Coin");
		HidrancedTrap1 = 2;
	}

	void Start()
	{
	}

	/// <summary>
	/// Appends one cell per column and row with its world centre; the index math throughout assumes
	/// Tiles was empty before the call. It then gives PlayerManager the first and last centres as
	/// movement bounds and sets MapCenter by integer halving, e.g. 14 / 2 = 7 and 9 / 2 = 4 for
	/// 15x10.
	/// </summary>
	public void setTiles()
	{
		MaxSizeX = SetMaxSizeX;
		if (MaxSizeX > 44)
			MaxSizeX = 44;
		MaxSizeY = SetMaxSizeY;
		if (MaxSizeY > 21)
			MaxSizeY = 21;
		MaxMapsizeX = MaxSizeX-1;
		MaxMapsizeY = MaxSizeY-1;

		for (int x = 0; x < MaxSizeX; x++)
		{
			for (int y = 0; y < MaxSizeY; y++)
			{
				Vector3 v = CoordtoPosition(x, y);
				Tiles.Add(new TileInfo(new Vector2(v.x,v.y), "None"));
			}
		}
	
		PlayerManager.Instance.MinMoveXY = Tiles[0].position;
		PlayerManager.Instance.MaxMoveXY = Tiles[Tiles.Count-1].position;
		PlayerManager.Instance.MapSize = new Vector2(MaxMapsizeX, MaxMapsizeY);
		MapCenter = new Vector2(MaxMapsizeX / 2, MaxMapsizeY / 2);
	}

	/// <summary>
	/// Full build. The start block is claimed before traps so RndSetting and ConpareRange keep
	/// traps off it, traps before TileSetNone so walls skip them, and walls need the queue
	/// TileSetNone builds. The coin is placed while start cells still read "Start", and only then
	/// are they reset. No border ring is built here.
	/// </summary>
	public void GenerateMap()
	{
		string NewHolderName = "Generated Map";

		if (transform.Find(NewHolderName))
			DestroyImmediate(transform.Find(NewHolderName).gameObject);

		transform.localScale = new Vector3(1, 1, 1);
		Transform mapHolder = new GameObject(NewHolderName).transform;
		mapHolder.parent = transform;
		mapHolder.localScale = Vector3.one;

		setTiles();

		// An object named "Player" must exist; its position picks the start block.
		PlayerPostoTile(GameObject.Find("Player").transform.position);
		
		CreateTrap_toSize(3, TrapCount_3x3);
		CreateTrap_toSize(1, TrapCount_1x1);

		TileSetNone();
		Create_Trap();

		SetWall();

		ItemCreate();

		ClearStartPointName();
	}

	/// <summary>
	/// Destroys every child and empties the shared lists so the next build starts again from index
	/// 0. Unity's Destroy finishes at the end of the frame, so a same-frame rebuild still finds the
	/// old holders by name and removes them with DestroyImmediate.
	/// </summary>
	void GameOver()
	{
		OnClear();
		RndNumTest.Clear();
		RndNumsetTrap.Clear();
		m_Temp.Clear();
		StartPoint.Clear();

		Resetinfo();
		pos.Clear();
	}

	void Update()
	{
		// Moves the coin once per request, then lowers the flag.
		if(PlayerManager.Instance.CoinChange)
		{
			ChangeCoin();
			PlayerManager.Instance.CoinChange = false;
		}

		if(PlayerManager.Instance.GameOver)
		{
			GameOver();

			PlayerManager.Instance.GameOver = false;
		}

		// Back to level 1 with three 3x3 blocks, four 1x1 traps and a 20x15 board, rebuilt
		// including the border ring; nothing is cleared here, so the lists must already be empty.
		if(PlayerManager.Instance.Reset)
		{
			PlayerManager.Instance.Level = 1;
			PlayerManager.Instance.LevelCount = 0;

			TrapCount_3x3 = 3; TrapCount_1x1 = 4;

			SetMaxSizeX = 20;  SetMaxSizeY = 15;

			setTiles();
			PlayerPostoTile(GameObject.Find("Player").transform.position);

			CreateTrap_toSize(3, TrapCount_3x3);
			CreateTrap_toSize(1, TrapCount_1x1);

			TileSetNone();
			
			Create_Trap();
			
			SetWall();

			ItemCreate();

			ClearStartPointName();

			CreateSuburb();

			PlayerManager.Instance.Reset = false;
		}

		// More than three coins: clear and rebuild at the current size, then raise LevelCount. The
		// level-up block below therefore runs in the same frame, clears this board again and
		// builds the next one.
		if (PlayerManager.Instance.CoinGetCount > 3)
		{
			GameOver();
			
			setTiles();
			PlayerPostoTile(GameObject.Find("Player").transform.position);

			CreateTrap_toSize(3, TrapCount_3x3);
			CreateTrap_toSize(1, TrapCount_1x1);

			TileSetNone();
			Create_Trap();

			SetWall();

			ItemCreate();

			ClearStartPointName();

			CreateSuburb();

			if (PlayerManager.Instance.CoinGetCount > 3)
			{
				PlayerManager.Instance.LevelCount++;
				PlayerManager.Instance.Reset = false;
				PlayerManager.Instance.CoinGetCount = 0;
			}
		}

		// Each level adds 2 blocks, 4 small traps and one hidden trap while SetMaxSizeX is at most
		// 44; size always grows by 3 columns and 1 row, capped by setTiles. From the reset values
		// the next level is 23x16 with 5 and 8 traps.
		if (PlayerManager.Instance.LevelCount >= 1)
		{
			GameOver();

			if (SetMaxSizeX <= 44)
			{
				TrapCount_3x3 += 2;
				TrapCount_1x1 += 4;
				HidrancedTrap1 ++;
			}
			else
			{
				TrapCount_3x3 = TrapCount_3x3;
				TrapCount_1x1 = TrapCount_1x1;
				HidrancedTrap1 = HidrancedTrap1;
			}
			SetMaxSizeX += 3;
			SetMaxSizeY ++;

			PlayerManager.Instance.Level++;
			PlayerManager.Instance.LevelCount = 0;
			GameObject.Find("ScenesManager").SendMessage("StageChange");

			setTiles();
			PlayerPostoTile(GameObject.Find("Player").transform.position);

			CreateTrap_toSize(3, TrapCount_3x3);
			CreateTrap_toSize(1, TrapCount_1x1);

			TileSetNone();
			Create_Trap();

			SetWall();

			ItemCreate();

			ClearStartPointName();

			CreateSuburb();
		}
	}

	void Resetinfo()
	{
		Tiles.Clear();
	}

	/// <summary>
	/// Collects every cell not claimed by the start block or a trap, splitting index i into column
	/// i / MaxSizeY and row i % MaxSizeY (23 gives (2, 3) with 10 rows); the local names are
	/// swapped but the pair is column first. SetWall draws only from this queue. Tile_Temp is
	/// emptied only in OnClear.
	/// </summary>
	void TileSetNone()
	{
		for (int i = 0; i < Tiles.Count; i++)
		{
			if(RndNumsetTrap.Exists(c=>c==i))
				continue;

			int y = i / MaxSizeY;
			int x = i % MaxSizeY;
			Tile_Temp.Add(new TileInfo(new Vector2(y, x), "None"));
		}

		shuffledTileCoords = new Queue<TileInfo>(Utility.ShuffleArray(Tile_Temp.ToArray(), seed));
	}

	/// <summary>
	/// Moves the front cell to the back, so calls cycle through the shuffled cells and repeat after
	/// one pass; an empty queue makes Dequeue throw.
	/// </summary>
	TileInfo GetRandomPos()
	{
		TileInfo randomCoord = shuffledTileCoords.Dequeue();
		shuffledTileCoords.Enqueue(randomCoord);
		return randomCoord;
	}

	/// <summary>
	/// Makes floor(tiles * obstaclePercent) attempts, 30 for 15x10 at 0.2. Each marks a drawn cell
	/// in a scratch grid and keeps it only if it is not MapCenter and the flood fill still reaches
	/// every unmarked cell; otherwise the mark is undone. Kept cells get a wall prefab and the
	/// "Wall" tag, tinted black in hard mode.
	/// </summary>
	void SetWall()
	{ 
		string NewHolderName = "Walls";
		
		if (transform.Find(NewHolderName))
			DestroyImmediate(transform.Find(NewHolderName).gameObject);
		
		transform.localScale = new Vector3(1, 1, 1);
		Transform mapHolders = new GameObject(NewHolderName).transform;
		mapHolders.parent = transform;
		mapHolders.localScale = Vector3.one;

		bool[,] obstacleMap = new bool[MaxSizeX, MaxSizeY];

		int obstacleCount = (int)(MaxSizeX * MaxSizeY * obstaclePercent);
		int currentObstacleCount = 0;

		for (int i = 0; i < obstacleCount; i++)
		{
			TileInfo v = GetRandomPos();
			obstacleMap[(int)v.position.x, (int)v.position.y] = true;
			currentObstacleCount++;

			if (v.position != MapCenter && Mapisfullyaccessible(obstacleMap, currentObstacleCount))
			{
				// Grid pair back to list index; column 2 row 3 with 10 rows gives 23.
				int k = ((int)v.position.x * MaxSizeY) + (int)v.position.y;
				Vector3 SetPos = new Vector3(Tiles[k].position.x,Tiles[k].position.y,0);
				Transform NewTile = Instantiate(tilePrefab,SetPos,Quaternion.identity);
				Tiles[k] = new TileInfo(Tiles[k].position,"Wall");
				NewTile.parent = mapHolders;
				if (PlayerManager.Instance.HardMode)
				{
					NewTile.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0);
				}
			} 
			else
			{ 
				obstacleMap[(int)v.position.x, (int)v.position.y] = false; 
				currentObstacleCount--;
			} 
		}
	}

	/// <summary>
	/// Breadth-first fill from MapCenter over side neighbours only; x == 0 || y == 0 drops
	/// diagonals, and the zero offset adds nothing since the current cell is flagged. Reached
	/// cells, centre included, must equal all cells minus marked ones: 120 for 15x10 with 30 marks.
	/// Trap and start cells are unmarked, so paths may cross them.
	/// </summary>
	bool Mapisfullyaccessible(bool[,] obstacleMap, int currentObstacleCount)
	{
		bool[,] mapFlags = new bool[obstacleMap.GetLength(0),obstacleMap.GetLength(1)];
		Queue<Vector2> queue = new Queue<Vector2>();
		queue.Enqueue(MapCenter);
		mapFlags[(int)MapCenter.x,(int)MapCenter.y] = true;

		int accessibleTileCount = 1;

		while (queue.Count > 0)
		{
			Vector2 tile = queue.Dequeue();

			for (int x = -1; x <= 1; x++)
			{
				for (int y = -1; y <= 1; y++)
				{
					int neighbourX = (int)tile.x + x;
					int neighbourY = (int)tile.y + y;
					if (x == 0 || y == 0)
					{
						if (neighbourX >= 0 && neighbourX < obstacleMap.GetLength(0) && neighbourY >= 0 && neighbourY < obstacleMap.GetLength(1))
						{
							if (!mapFlags[neighbourX,neighbourY] && !obstacleMap[neighbourX,neighbourY])
							{
								mapFlags[neighbourX,neighbourY] = true;
								queue.Enqueue(new Vector2(neighbourX,neighbourY));
								accessibleTileCount++;
							}
						}
					}
				}
			}
		}

		int targetAccessibleTileCount = MaxSizeX * MaxSizeY - currentObstacleCount;
		return targetAccessibleTileCount == accessibleTileCount;
	}

	/// <summary>
	/// Integer halving keeps every centre at n + 0.5; for 15 columns x runs -6.5 to 7.5, for 10
	/// rows y runs -4.5 to 4.5.
	/// </summary>
	Vector3 CoordtoPosition(int x,int y)
	{
		return new Vector3(-MaxSizeX/2 + 0.5f+x,-MaxSizeY/2+0.5f+y,0);
	}

	void OnClear()
	{
		Tile_Temp.Clear();
		RndNum = 0;
		Transform[] delchild = GetComponentsInChildren<Transform>();
		if(delchild != null)
		{
			for(int i = 0;i< delchild.Length;i ++)
			{
				// GetComponentsInChildren includes this object's own transform, which is skipped
				// so the map object survives.
				if(delchild[i] != transform)
					GameObject.Destroy(delchild[i].gameObject);
			}
		}
	}

	/// <summary>
	/// On the first overlap between the candidate block and any claimed cell, start cells included,
	/// draws a new block and checks again by recursion; it returns once nothing overlaps, so depth
	/// equals the number of redraws.
	/// </summary>
	void ConpareRange (int size)
	{
		if (RndNumsetTrap.Count > 0)
		{
			for (int i = 0; i < m_Temp.Count; i++)
			{
				if (RndNumsetTrap.Contains(m_Temp[i]))
				{
					RndSetting (size);
					ConpareRange (size);			//재귀함수을 활용해, 조건에 맞을때까지 한다. 포문을 사용하지 않고도 조건의 수많은 값을 정리 가능.
					return; 
				}
			}
		}
	}

	/// <summary>
	/// Random.Range excludes its int maximum, so the anchor row is 0..MaxMapsizeY - size and the
	/// column 0..MaxMapsizeX - size; a 3x3 on 15x10 gets rows 0..6 and columns 0..11. The anchor is
	/// redrawn while it is a start cell. Anchor 23 with 10 rows fills m_Temp with 23-25, 33-35,
	/// 43-45.
	/// </summary>
	void RndSetting (int size)
	{
		m_Temp.Clear ();

		RndNum = Random.Range (0, MaxMapsizeY - (size - 1)) + MaxSizeY * Random.Range (0, MaxMapsizeX - (size - 1));
		while (StartPoint.Contains (RndNum))		//스타트 구역인지
		{
			RndNum = Random.Range (0, MaxMapsizeY - (size - 1)) + MaxSizeY * Random.Range (0, MaxMapsizeX - (size - 1));
		}

		for (int j = 0; j < size; j++)
		{
			for (int i = 0; i < size; i++)									//트랩이 생성될 부분을 임시 저장.
				m_Temp.Add (RndNum + i + MaxSizeY * j);
		}
	}

	/// <summary>
	/// Expects Trap_SnC to hold the 3x3 entry then the 1x1 entry, and RndNumTest to end with the
	/// 3x3 anchors followed by the 1x1 anchors.
	/// </summary>
	void Create_Trap ()
	{
		int SetSizeIndex = 0;
		if (HidrancedTrap1 > Trap_SnC [Trap_SnC.Count - 1].count)
			HidrancedTrap1 = Trap_SnC [Trap_SnC.Count - 1].count;

		m_Temp.Clear ();
		string NewHolderName = "Generated Map";

		if (transform.Find (NewHolderName))
			DestroyImmediate (transform.Find (NewHolderName).gameObject);

		transform.localScale = new Vector3 (1, 1, 1);
		Transform mapHolder = new GameObject (NewHolderName).transform;
		mapHolder.parent = transform;

		// The tagging walk skips the start cells and covers one batch per pass: with 4 start
		// cells, two 3x3 and two 1x1 traps the list has 24 entries; the first pass tags entries
		// 4..21 (b = 18), then b becomes 20 and entries 22..23 are tagged.
		int size = Trap_SnC [SetSizeIndex].size;

		int a = 0;

		int b = size * size * Trap_SnC [SetSizeIndex].count;
		while (true)
		{
			for (int i = a; i < b; i += Trap_SnC [SetSizeIndex].size)
			{
				for (int j = 0; j < Trap_SnC [SetSizeIndex].size; j++)
				{
					Tiles [RndNumsetTrap [StartPoint.Count + i + j]] = new TileInfo (Tiles [RndNumsetTrap [StartPoint.Count + i + j]].position, "Trap");
				}
			}
			SetSizeIndex++;
			a = b;

			// Stops once every claimed cell past the start cells has been tagged. Trap_SnC
			// must hold exactly the entries this loop walks through.
			if (a >= RndNumsetTrap.Count - StartPoint.Count)
				break;
			b += Trap_SnC [SetSizeIndex].size * Trap_SnC [SetSizeIndex].size * Trap_SnC [SetSizeIndex].count;
		}

		NewHolderName = "Trap";

		if (transform.Find (NewHolderName))
			DestroyImmediate (transform.Find (NewHolderName).gameObject);

		transform.localScale = new Vector3 (1, 1, 1);
		mapHolder = new GameObject (NewHolderName).transform;
		mapHolder.parent = transform;

		//Hidranced 1x1
		if (HidrancedTrap1 > 0)
		{
			// The last HidrancedTrap1 anchors get a prefab from index 2 to the end of
			// Trap1_1ObjList, placed at z -1.
			for (int i = 0; i < HidrancedTrap1; i++)
			{
				int RndNum = Random.Range (2, Trap1_1ObjList.Count);
				GameObject Obj = Instantiate (Trap1_1ObjList [RndNum], Tiles [RndNumTest [RndNumTest.Count - i - 1]].position, transform.rotation);
				Obj.transform.localScale = new Vector3 (1, 1, 1);
				Obj.transform.position = new Vector3 (Obj.transform.position.x, Obj.transform.position.y, -1);
				Obj.transform.parent = mapHolder;
			}
		}

		// Remaining 1x1 anchors get prefab 0 or 1.
		for (int i = HidrancedTrap1; i < Trap_SnC [Trap_SnC.Count - 1].count; i++)
		{
			int RndNum = Random.Range (0, 2);
			GameObject Obj = Instantiate (Trap1_1ObjList [RndNum], Tiles [RndNumTest [RndNumTest.Count - i - 1]].position, transform.rotation);
			Obj.transform.localScale = new Vector3 (1, 1, 1);
			Obj.transform.position = new Vector3 (Obj.transform.position.x, Obj.transform.position.y, -1);
			Obj.transform.parent = mapHolder;
		}

		//Bombed 3x3

		for (int i = 0; i < Trap_SnC [Trap_SnC.Count - 2].count; i++)
		{
			int RndNum = Random.Range (0, Trap3_3ObjList.Count);
			// 3x3 anchors sit just before the 1x1 anchors at the end of RndNumTest.
			int Pos = RndNumTest [RndNumTest.Count - i - 1 - Trap_SnC [Trap_SnC.Count - 1].count];
			// Averages the anchor with the opposite corner, anchor + (size - 1) + MaxSizeY * (size
			// - 1); anchor 23 with 10 rows gives (23 + 45) / 2 = 34, the middle cell.
			int CenterPos = (Pos + (Pos + Trap_SnC [Trap_SnC.Count - 2].size - 1 + MaxSizeY * (Trap_SnC [Trap_SnC.Count - 2].size - 1))) / 2;

			GameObject Obj = Instantiate (Trap3_3ObjList [RndNum], Tiles [CenterPos].position, transform.rotation);
			Obj.transform.parent = mapHolder;
		}

		Trap_SnC.Clear ();
	}

	/// <summary>
	/// Records the batch even when Max is 0 so Create_Trap still finds two entries, then draws Max
	/// non-overlapping blocks. It must run after PlayerPostoTile so start cells are already
	/// claimed.
	/// </summary>
	void CreateTrap_toSize (int size, int Max)
	{
		Trap_SnC.Add (new Trap_SC (size, Max));

		int Num = 0;
		if (Max == 0)
			return;

		do
		{
			RndSetting (size);
			ConpareRange (size);

			for (int j = 0; j < m_Temp.Count; j++)
			{
				RndNumsetTrap.Add (m_Temp [j]);
			}
			if (RndNumTest.Count < 0)
				RndNumTest.Add (RndNum);

			else
			{	//중복도는 트랩 생성여부를 체크
				// Appends the anchor at the first claimed cell not yet listed; the new anchor cell
				// qualifies unless it already appears in RndNumTest.
				for (int i = 0; i < RndNumsetTrap.Count; i++)
				{
					if (RndNumTest.Contains (RndNumsetTrap [i]))
						continue;
					else
					{
						RndNumTest.Add (RndNum);
						break;
					}
				}
			}

			Num++;

		} while (Num < Max);
	}

	/// <summary>
	/// Finds the bottom-left cell centre of the 2x2 start block centred on the grid corner nearest
	/// the player. Each axis truncates, adds or subtracts 0.5 and steps back once if still above
	/// the position: x = 2.3 gives 1.5, 2.7 gives 2.5, -2.3 gives -2.5, -2.7 gives -3.5. At or
	/// beyond ±(MaxSizeX / 2 - 1.5), 5.5 for 15 columns, the block is pinned to the first or last
	/// two columns.
	/// </summary>
	void PlayerPostoTile (Vector3 pos)
	{
		int Result = 0;
		int x_num = (int)pos.x;				//플레이어 x값을 입력
		int y_num = (int)pos.y;				//플레이어  y값을 입력

		float x_Result = 0f;					//나머지 값을 입력  플레이어와 타일의 차이를 구하기 위함
		float y_Result = 0f;					//플레이어값을 1씩 더하고 0.5や을 뺀것 차이를 구하기 위함

		float SetResultX = 0f;
		float SetResultY = 0f;

		if (pos.x <= -(MaxSizeX / 2 - 1.5f) || pos.x >= (MaxSizeX / 2 - 1.5f))
		{
			if (pos.x <= -(MaxSizeX / 2 - 1.5f))
			{
				SetResultX = -(MaxSizeX / 2 - 0.5f);

				if (pos.y > 0)
				{
					y_Result = y_num + 0.5f;
					if (pos.y < y_Result)
						SetResultY = y_Result - 1;
					else
						SetResultY = y_Result; 
				}
				else
				{
					y_Result = y_num - 0.5f;
					if (pos.y < y_Result)
						SetResultY = y_Result - 1;
					else
						SetResultY = y_Result; 
				}
			}
			else if (pos.x >= (MaxSizeX / 2 - 1.5f))
			{
				SetResultX = (MaxSizeX - MaxSizeX / 2 - 1.5f);

				if (pos.y > 0)
				{
					y_Result = y_num + 0.5f;
					if (pos.y < y_Result)
						SetResultY = y_Result - 1;
					else
						SetResultY = y_Result; 
				}
				else
				{
					y_Result = y_num - 0.5f;
					if (pos.y < y_Result)
						SetResultY = y_Result - 1;
					else
						SetResultY = y_Result; 
				}
			}
			// Near a corner the row is pinned as at the top and bottom edges, so the block stays on the board.
			SetResultY = Mathf.Clamp (SetResultY, -(MaxSizeY / 2 - 0.5f), MaxSizeY - MaxSizeY / 2 - 1.5f);
		}
		else if (pos.y >= (MaxSizeY / 2 - 1.5f) || pos.y <= -(MaxSizeY / 2 - 1.5f))
		{
			if (pos.y >= (MaxSizeY / 2 - 1.5f))
			{
				SetResultY = (MaxSizeY - MaxSizeY / 2 - 1.5f);

				if (pos.x > 0)
				{
					x_Result = x_num + 0.5f;
					if (pos.x < x_Result)
						SetResultX = x_Result - 1;
					else
						SetResultX = x_Result; 
				}
				else
				{
					x_Result = x_num - 0.5f;
					Debug.Log (x_Result);
					if (pos.x < x_Result)
						SetResultX = x_Result - 1;
					else
						SetResultX = x_Result; 
				}
			}
			else if (pos.y <= -(MaxSizeY / 2 - 1.5f))
			{
				SetResultY = -(MaxSizeY / 2 - 0.5f);

				if (pos.x > 0)
				{
					x_Result = x_num + 0.5f;
					if (pos.x < x_Result)
						SetResultX = x_Result - 1;
					else
						SetResultX = x_Result; 
				}
				else
				{
					x_Result = x_num - 0.5f;
					Debug.Log (x_Result);
					if (pos.x < x_Result)
						SetResultX = x_Result - 1;
					else
						SetResultX = x_Result; 
				}
			}
		}
		else
		{
			if (pos.x > 0)
			{
				x_Result = x_num + 0.5f;
				if (pos.x < x_Result)
					SetResultX = x_Result - 1;
				else
					SetResultX = x_Result; 
			}
			else
			{
				x_Result = x_num - 0.5f;
				if (pos.x < x_Result)
					SetResultX = x_Result - 1;
				else
					SetResultX = x_Result; 
			}

			if (pos.y > 0)
			{
				y_Result = y_num + 0.5f;
				if (pos.y < y_Result)
					SetResultY = y_Result - 1;
				else
					SetResultY = y_Result; 
			}
			else
			{
				y_Result = y_num - 0.5f;
				if (pos.y < y_Result)
					SetResultY = y_Result - 1;
				else
					SetResultY = y_Result; 
			}
		}

		for (int j = 0; j < 2; j++)
		{
			for (int i = 0; i < 2; i++)
			{
				// Exact float equality holds since every centre and every result is a whole number
				// plus 0.5; the block covers Result, Result + 1 and the same two rows one column
				// on.
				Result = Tiles.IndexOf (Tiles.Find (item => item.position.x == SetResultX && item.position.y == SetResultY));
                
				Tiles [Result + MaxSizeY * j + i] = new TileInfo (Tiles [Result + MaxSizeY * j + i].position, "Start");
				StartPoint.Add (Result + MaxSizeY * j + i);
			}
		}
		// Start cells enter RndNumsetTrap ahead of all trap cells, the offset Create_Trap relies
		// on, so the list must be empty beforehand.
		for (int i = 0; i < StartPoint.Count; i++)
		{
			RndNumsetTrap.Add (StartPoint [i]);
		}
	}

	/// <summary>
	/// Runs after ItemCreate so the first coin avoids the start block, then frees those cells for
	/// later coin moves.
	/// </summary>
	void ClearStartPointName ()
	{
		for (int i = 0; i < StartPoint.Count; i++)
		{
			Tiles [StartPoint [i]] = new TileInfo (Tiles [StartPoint [i]].position, "None");
		}
	}

	/// <summary>
	/// Redraws until the cell reads "None", skipping walls, traps and start cells. Rows are drawn
	/// from 0 to MaxSizeY - 3 and columns from 0 to MaxSizeX - 2, i.e. rows 0..7 and columns 0..13
	/// on 15x10.
	/// </summary>
	void ItemCreate ()
	{
		SetCoinNum = 0;
		do
		{
			SetCoinNum = Random.Range (0, MaxMapsizeY - 1) + MaxSizeY * Random.Range (0, MaxMapsizeX);
		}
		while (Tiles [SetCoinNum].info != "None");

		string NewHolderName = "Coin";

		if (transform.Find (NewHolderName))
			DestroyImmediate (transform.Find (NewHolderName).gameObject);

		transform.localScale = new Vector3 (1, 1, 1);
		Transform mapHolder = new GameObject (NewHolderName).transform;
		mapHolder.parent = transform;

		Transform calledCoin = Instantiate (CoinObj.transform, Tiles [SetCoinNum].position, transform.rotation);
		Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "Coin");
		calledCoin.localScale = Vector3.one;
		calledCoin.parent = mapHolder;
	}

	/// <summary>
	/// Moves the existing coin to a "None" cell drawn as in ItemCreate, requiring at least one
	/// "None" side neighbour and retrying by recursion otherwise. Offsets ±1 are the rows above and
	/// below, ±MaxSizeY the columns beside; the branches omit neighbours that would fall off the
	/// board.
	/// </summary>
	void ChangeCoin ()
	{
		int RndNum = 0;
		do
		{
			RndNum = Random.Range (0, MaxMapsizeY - 1) + MaxSizeY * Random.Range (0, MaxMapsizeX);
			Debug.Log(RndNum);
		}
		while (Tiles [RndNum].info != "None");

		// 0 is the bottom-left cell, MaxMapsizeY the top of column 0, EndFlagNoTile the bottom of
		// the last column and EndFlag the top-right cell.
		int EndFlag = MaxSizeX * MaxSizeY - 1;
		int EndFlagNoTile = MaxSizeY * MaxMapsizeX;
		if (RndNum == 0 || RndNum == MaxMapsizeY || RndNum == EndFlagNoTile || RndNum == EndFlag)
		{
			if (RndNum == 0)
			{
				if (Tiles [RndNum + 1].info == "None" || Tiles [RndNum + MaxSizeY].info == "None")
				{
					Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "None");
					SetCoinNum = RndNum;
					GameObject.Find ("Coin(Clone)").transform.position = Tiles [SetCoinNum].position;
					GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().SendMessage ("CheckedCam");
					GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().Timer = 0;
					Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "Coin");
				}
				else
					ChangeCoin ();
			}
			else if (RndNum == MaxMapsizeY)
			{
				if (Tiles [RndNum - 1].info == "None" || Tiles [RndNum + MaxSizeY].info == "None")
				{
					Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "None");
					SetCoinNum = RndNum;
					GameObject.Find ("Coin(Clone)").transform.position = Tiles [SetCoinNum].position;
					GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().SendMessage ("CheckedCam");
					GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().Timer = 0;
					Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "Coin");
				}
				else
					ChangeCoin ();
			}
			else if (RndNum == EndFlagNoTile)
			{
				if (Tiles [RndNum + 1].info == "None" || Tiles [RndNum - MaxSizeY].info == "None")
				{
					Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "None");
					SetCoinNum = RndNum;
					GameObject.Find ("Coin(Clone)").transform.position = Tiles [SetCoinNum].position;
					GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().SendMessage ("CheckedCam");
					GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().Timer = 0;
					Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "Coin");
				}
				else
					ChangeCoin ();
			}
			else if (RndNum == EndFlag)
			{
				if (Tiles [RndNum - 1].info == "None" || Tiles [RndNum - MaxSizeY].info == "None")
				{
					Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "None");
					SetCoinNum = RndNum;
					GameObject.Find ("Coin(Clone)").transform.position = Tiles [SetCoinNum].position;
					GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().SendMessage ("CheckedCam");
					GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().Timer = 0;
					Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "Coin");
				}
				else
					ChangeCoin ();
			}
		}
		else if (RndNum > 0 && RndNum < MaxMapsizeY)
		{
			if (Tiles [RndNum - 1].info == "None" || Tiles [RndNum + 1].info == "None" || Tiles [RndNum + MaxSizeY].info == "None")
			{
				// The old coin cell is freed before SetCoinNum changes; the clone is found by
				// Unity's default "Coin(Clone)" name and its RndChange timer reset.
				Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "None");
				SetCoinNum = RndNum;
				GameObject.Find ("Coin(Clone)").transform.position = Tiles [SetCoinNum].position;
				GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().SendMessage ("CheckedCam");
				GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().Timer = 0;
				Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "Coin");
			}
			else
				ChangeCoin ();
		}
		else if (RndNum > EndFlagNoTile && RndNum < EndFlag)
		{
			if (Tiles [RndNum - 1].info == "None" || Tiles [RndNum + 1].info == "None" || Tiles [RndNum - MaxSizeY].info == "None")
			{
				Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "None");
				SetCoinNum = RndNum;
				GameObject.Find ("Coin(Clone)").transform.position = Tiles [SetCoinNum].position;
				GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().SendMessage ("CheckedCam");
				GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().Timer = 0;
				Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "Coin");
			}
			else
				ChangeCoin ();
		}
		else if (RndNum % MaxSizeY == 0)
		{
			if (Tiles [RndNum + 1].info == "None" || Tiles [RndNum + MaxSizeY].info == "None" || Tiles [RndNum - MaxSizeY].info == "None")
			{
				Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "None");
				SetCoinNum = RndNum;
				GameObject.Find ("Coin(Clone)").transform.position = Tiles [SetCoinNum].position;
				GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().SendMessage ("CheckedCam");
				GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().Timer = 0;
				Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "Coin");
			}
			else
				ChangeCoin ();
		}
		else if (RndNum % MaxSizeY == MaxMapsizeY)
		{
			if (Tiles [RndNum - 1].info == "None" || Tiles [RndNum + MaxSizeY].info == "None" || Tiles [RndNum - MaxSizeY].info == "None")
			{
				Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "None");
				SetCoinNum = RndNum;
				GameObject.Find ("Coin(Clone)").transform.position = Tiles [SetCoinNum].position;
				GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().SendMessage ("CheckedCam");
				GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().Timer = 0;
				Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "Coin");
			}
			else
				ChangeCoin ();
		}
		else
		{

			if (Tiles [RndNum - 1].info == "None" || Tiles [RndNum + 1].info == "None" ||
				Tiles [RndNum + MaxSizeY].info == "None" || Tiles [RndNum - MaxSizeY].info == "None")
			{
				Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "None");
				SetCoinNum = RndNum;
				GameObject.Find ("Coin(Clone)").transform.position = Tiles [SetCoinNum].position;
				GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().SendMessage ("CheckedCam");
				GameObject.Find ("Coin(Clone)").GetComponent<RndChange> ().Timer = 0;
				Tiles [SetCoinNum] = new TileInfo (Tiles [SetCoinNum].position, "Coin");
			}
			else
				ChangeCoin ();
		}
	}

	/// <summary>
	/// Surrounds the board with a one-tile ring of Walls_Suburb objects: every point of a (MaxSizeX
	/// + 2) by (MaxSizeY + 2) grid starting one cell below-left of the first centre, minus the
	/// board itself; 15x10 gives 17 * 12 - 150 = 54 pieces.
	/// </summary>
	void CreateSuburb ()
	{
		string NewHolderName = "WalltoSuburbs";

		if (transform.Find (NewHolderName))
			DestroyImmediate (transform.Find (NewHolderName).gameObject); 

		Transform mapHolder = new GameObject (NewHolderName).transform;
		mapHolder.parent = transform;
		transform.localScale = new Vector3 (1, 1, 1);

		mapHolder = new GameObject (NewHolderName).transform;
		mapHolder.parent = transform;

		Vector2 Corner = PlayerManager.Instance.MinMoveXY - new Vector2(1f, 1f);

		for (int a = 0; a < MaxMapsizeY + 3; a++)
		{
			for (int i = 0; i < MaxMapsizeX + 3; i++)
			{
				if (a >= 1 && a <= MaxMapsizeY + 1 && i >= 1 && i <= MaxMapsizeX + 1)
					continue;
				pos.Add(Corner+new Vector2(i, a));
			}
		}


		for (int i = 0; i < pos.Count; i++)
		{
			GameObject Obj = Instantiate(Walls_Suburb, pos[i],
										 transform.rotation);
			Obj.transform.parent = mapHolder;
		}


		NewHolderName = "RollingStones";

		if (transform.Find(NewHolderName))
			DestroyImmediate(transform.Find(NewHolderName).gameObject);

		transform.localScale = new Vector3(1, 1, 1);
		mapHolder = new GameObject(NewHolderName).transform;
		mapHolder.parent = transform;

		// Spawned at this object's own position, then moved to z -1.
		GameObject Obj2 = Instantiate(RollingStones, transform.position, transform.rotation);
		Obj2.transform.localScale = new Vector3(1, 1, 1);
		Obj2.transform.position = new Vector3(Obj2.transform.position.x, Obj2.transform.position.y, -1);
		Obj2.transform.parent = mapHolder;
		// With pos emptied beforehand, pos[0] is the bottom-left ring corner and the last entry
		// the top-right, so the point lies 3 left of and 3 above the ring: (-10.5, 8.5) on 15x10.
		Obj2.GetComponent<RollingStone>().TestSpown = new Vector2(pos[0].x - 3, pos[pos.Count - 1].y+3);
	}
}
