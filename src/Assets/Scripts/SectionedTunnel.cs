/*
 * Generates an endless, winding tunnel and spawns the items placed along it. The tunnel is a
 * circular linked list of TunnelNode rings, drawn by several meshes that share one vertex buffer.
 * Start builds every mesh once. After that, each UpdateNodes call moves the front transform one
 * step using a random, score-driven velocity and turn. It then reuses the oldest node as a new
 * ring, re-uploads whichever mesh has just filled, and may spawn a ring or cross there. Update
 * runs the tutorial stages and removes items that have fallen behind the player.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class SectionedTunnel : MonoBehaviour {
	
	/// <summary>
	/// SetNumMeshes caps this at 4 before the meshes are created.
	/// </summary>
	public int numMeshes = 3;
	public int sectionsPerMesh = 50;
	public int sides = 50;
	
	public float maxSectionLength = 5;
	public float minSectionLength = 2;
	
	public float radius = 30;
	public float percentageUntilUpdate = 0.5f;
	public int rateOfChange = 10;
	public float maxAcceleration = 0.2f;
	public float maxVelocity = 20;
	public float maxAngularVelocity = 0.1f;
	public float spawnTickLength = 0.5f;
	
	/// <summary>
	/// Starts at 40, so the first regular spawn can happen after a few nodes instead of 20 or more;
	/// Start resets it to 0 on the tutorial or low-score path.
	/// </summary>
	private int nodesSinceItem = 40;
	
	public MeshFilter meshSchematic;
	public MeshFilter[] meshFilters;
	
	
	List<Vector3> lVertices;
	/// <summary>
	/// One mesh's worth of ring vertices, filled one ring row at a time; its first row always
	/// repeats the last row of the previous mesh so the meshes join without a gap.
	/// </summary>
	Vector3[] vertices;
	/// <summary>
	/// Next free slot in vertices; each ring adds sides + 1 entries.
	/// </summary>
	int verticesCount = 0;
	int currentMeshIndex = 0;
	
	/// <summary>
	/// Oldest node in the circular list; SetNextNode moves it to the front and then advances this
	/// pointer.
	/// </summary>
	public TunnelNode backNode;
	private float prevRadius;
	public int numberOfNodes;
	
	public Transform player;
	
	public float minRadius;
	public float maxRadius;
	private Vector3 dEuler;
	public float linearAcceleration;
	public float linearVelocity;
	public Vector3 velocity;
	public float angularVelocity;
	public float rotation;
	
	/// <summary>
	/// Player.Score thresholds that end the horizontal and vertical tutorial stages in
	/// UpdateTutorial.
	/// </summary>
	public const int HORIZONTAL_CHANGE = 750;
	public const int VERTICAL_CHANGE   = 2000;
	
	public const int SCORE_TO_REMOVE_TUTORIAL = 3500;
	/// <summary>
	/// Set once the tutorial finishes during a run, so TutorialScore can subtract the score earned
	/// while learning.
	/// </summary>
	public static bool tutorialPlaying = false;
	
	private static SpawnType isTutorial = SpawnType.Any;
	
	/// <summary>
	/// Score used for difficulty and spawning; after the tutorial it is reduced by 2000, so a score
	/// of 2500 counts as 500, and it can be negative.
	/// </summary>
	private static int TutorialScore 
	{
		get { return tutorialPlaying ? Player.Score - VERTICAL_CHANGE : Player.Score; }
	}
	
	public static SpawnType IsTutorial
	{
		get { return isTutorial; }
	}
	
	void Start () {
		tutorialPlaying = false;
		if(Application.loadedLevelName == "Main Game"){
			int firstTime = PlayerPrefs.GetInt("First Play", 0);
			string inputMode = PlayerPrefs.GetString("Input", "Accelerometer");
			inputMode = "FirstTime" + inputMode;
			// Enters the tutorial if it was requested, if this input mode or the game has never
			// been played, or if the high score is below 3500; the per-mode key is marked played
			// at once.
			if(GameData.PLAY_TUTORIAL || (PlayerPrefs.GetInt(inputMode, 0) == 0 || firstTime == 0) || GameCenter.GetHighScore() < SCORE_TO_REMOVE_TUTORIAL){
				GameData.PLAY_TUTORIAL = false;
				PlayerPrefs.SetInt(inputMode, 1);
				isTutorial = SpawnType.Horizontal;
				
			}else{
				// Outside the tutorial the guide objects are removed, so UpdateTutorial never
				// touches them because isTutorial is Any.
				DestroyImmediate(verticalTutorial);
				DestroyImmediate(horizontalTutorial);
				isTutorial = SpawnType.Any;
			}
			
			// lifeAt is the TutorialScore above which CreateItem hands out the single life item
			// (index 2); beginners also get the Collect/Avoid advice items.
			if(isTutorial == SpawnType.Horizontal || GameCenter.GetHighScore() < 5000){
				lifeAt = Random.Range(VERTICAL_CHANGE, 4000);
				nodesSinceItem = 0;
				firstPlay = true;
				PlayerPrefs.SetInt("First Play", firstTime + 1);
			}else if(GameCenter.GetHighScore() < 10000){
				lifeAt = Random.Range(5000, 9000);
			}else{
				lifeAt = Random.Range(5000, 15000);
			}
		} 
		SetNumMeshes();
		AffectScore.NewGameStart();
		meshFilters = new MeshFilter[numMeshes]; 
		for(int i = 0; i < numMeshes; i++){
			meshFilters[i] = (MeshFilter)Instantiate(meshSchematic);
			meshFilters[i].transform.parent = transform;
		}
		prevRadius = maxRadius;
		items = new LinkedList<Item>();
		AddPurchasedRings();
		SetupTunnel();
	}
	
	private void AddPurchasedRings()
	{
		if(GameData.CurrentGameType == GameType.Competitive && Application.loadedLevelName != "Title"){
			// Competitive games drop entry 2, the life item, and mark the life as given, so it is
			// never offered.
			spawnableItems.RemoveAt(2);
			lifeGiven = true;
		}
		foreach(RingInfo ri in purchasableRings){
			if(PlayerPrefs.GetInt(ri.ring.name, 0) != 0){
				spawnableItems.Add(ri);
			}
		}
	}
	
	private void SetNumMeshes()
	{
		if(numMeshes > 4){
			numMeshes = 4;
		}
	}
	
	void SetupTunnel () {
		radius = maxRadius;
		Vector3[] normals;
		Vector2[] uvs; 
		int[] triangles;
		
		CreatePerpetualData(out normals, out uvs, out triangles);
		CreateNodes(normals, uvs, triangles);
	}
	
	
	void CreatePerpetualData(out Vector3[] normals, out Vector2[] uvs, out int[] triangles)
	{
		// Grid of (sides + 1) columns by (sectionsPerMesh + 1) rows; for example, 50 sides and 50
		// sections give 51 × 51 = 2601 vertices.
		vertices = new Vector3[(sides + 1) * (sectionsPerMesh + 1)];
		normals = new Vector3[vertices.Length];
		uvs = new Vector2[vertices.Length];
		float latitude = (2 * Mathf.PI) / sides;
		for (int i = 0; i < sides + 1; i++) {
			// The extra column at i == sides repeats angle 0, so the texture's u coordinate can
			// reach 1 at the seam without wrapping back to 0.
			float cos = i < sides ? Mathf.Cos(i * latitude) : 1;
			float sin = i < sides ? Mathf.Sin(i * latitude) : 0;
			Vector3 normal = new Vector3(cos, sin);
			for (int j = 0; j < sectionsPerMesh + 1; j++) {
				normals[j * (sides + 1) + i] = normal;
				uvs[j * (sides + 1) + i] = new Vector2((float)i / sides, (float)j / sectionsPerMesh);
			}
		}
		// Two triangles per quad; with 50 sides and 50 sections that is 6 × 50 × 50 = 15000
		// indices. Normals, uvs and triangles never change afterwards, so UpdateMesh only
		// re-uploads positions.
		triangles = new int[(6 * sectionsPerMesh) * (sides)];
		
		int index = 0;
		for (int i = 0; i < sides; i++) {
			for (int j = 0; j < sectionsPerMesh; j++) {
				triangles[index++] = j*(sides + 1) + i;
				triangles[index++] = (j+1)*(sides + 1) + i;
				triangles[index++] = j*(sides + 1) + (i+1);
				
				triangles[index++] = j*(sides + 1) + (i+1);
				triangles[index++] = (j+1)*(sides + 1) + i;
				triangles[index++] = (j+1)*(sides + 1) + (i+1);
			}
		}
	}

	void CreateNodes(Vector3[] normals, Vector2[] uvs, int[] triangles)
	{
		backNode = new TunnelNode();
		TunnelNode current = backNode;
		// One node per ring across all meshes plus one for the shared starting row; with 3 meshes
		// of 50 that is 151 nodes, linked into a circle.
		numberOfNodes = sectionsPerMesh * meshFilters.Length  + 1;
		for(int i = 1; i < numberOfNodes; i++)
		{
			current.nextNode = new TunnelNode();
			current = current.nextNode;
		}
		current.nextNode = backNode;
		
		// Fills row 0 before any mesh is built; each mesh then adds sectionsPerMesh rings, which
		// fills the buffer exactly.
		SetNextNode();
		
		bool isTitle = (Application.loadedLevelName == "Title");
		for(int k = 0; k < meshFilters.Length; k++)
		{
			for(int i = 0; i < sectionsPerMesh; i++) {
				CreateUnitCircleMap();
				SetNextNode();
				if(isTitle && i > sectionsPerMesh * 0.25f)
					CreateItem();
			}
			Mesh mesh = meshFilters[k].mesh;
			mesh.vertices = vertices;
			mesh.normals = normals;
			mesh.uv = uvs;
			mesh.triangles = triangles;
			currentMeshIndex = (currentMeshIndex + 1) % meshFilters.Length;
			
			// The final ring is copied to row 0 so the next mesh starts where this one ended.
			for(int i = 0; i < sides + 1; i++) {
				vertices[i] = vertices[vertices.Length - (sides + 1) + i];
			}
			verticesCount = sides + 1;
		}
		
	}
	
	void SetNextNode()
	{
		backNode.position = front.position;
		backNode.rotation = front.rotation;
		
		// The radius can grow at once but shrinks by at most 1 per ring; for example, a previous
		// radius of 30 and a target of 25 give 29.
		backNode.radius = Mathf.Max(radius, prevRadius - 1);
		
		float latitude = (2 * Mathf.PI) / sides;
		for (int i = 0; i < sides + 1; i++) {
			float cos = i < sides ? Mathf.Cos(i * latitude) : 1;
			float sin = i < sides ? Mathf.Sin(i * latitude) : 0;
			// Each vertex is a point on the circle, placed in world space by the node's matrix
			// built from the front position and rotation.
			vertices[verticesCount++] = backNode.GetMatrix().MultiplyPoint(new Vector3(backNode.radius * cos, backNode.radius * sin));
		}
		
		prevRadius = backNode.radius;
		backNode = backNode.nextNode;
	}
	
	public Transform front;
	public Transform prevFront;
	
	public Item[] itemSchematic;
	public Item[] badItems;
	public Item[] goodItems;
	public float[] chanceItemSpawns;
	public int[] scoreToAllowItem;
	
	[Serializable]
	public class RingInfo{
		public int chance;
		public Ring ring;
	}
	public RingInfo[] purchasableRings;
	public List<RingInfo> spawnableItems;
	
	public Cross[] crossItems;
	public int[] crossChances;
	public int[] crossSpawnScores;
	
	public GameObject horizontalTutorial;
	public GameObject verticalTutorial;
	
	
	public void UpdateNodes(int numNodes)
	{
		for(int i = 0; i < numNodes; i++) {
			UpdateNextNode();
		}
	}
	
	private void UpdateNextNode()
	{
		CreateUnitCircleMap();
		SetNextNode();
		CreateItem();
		// Buffer full: the write position restarts after the shared first row, and the completed
		// mesh is uploaded.
		if(verticesCount == vertices.Length) {
			verticesCount = sides + 1;
			UpdateMesh();
		}
	}
	
	private void UpdateMesh()
	{
		Mesh mesh = meshFilters[currentMeshIndex].mesh;
		mesh.vertices = vertices;
		// Bounds must be recalculated because the vertices moved, or the mesh could be culled
		// wrongly.
		mesh.RecalculateBounds();
		
		// Meshes are reused round-robin, so the one just written becomes the newest part of the
		// tunnel.
		currentMeshIndex = (currentMeshIndex + 1) % meshFilters.Length;
		for(int i = 0; i < sides + 1; i++) {
			vertices[i] = vertices[vertices.Length - (sides + 1) + i];
		}
	}
	
	void CreateUnitCircleMap () {
		UpdateData();
		Vector3 position = new Vector3();
		position.x = linearVelocity * Mathf.Cos(rotation);
		position.y = linearVelocity * Mathf.Sin(rotation);
		// The sideways step is linearVelocity along the heading given by rotation. The forward
		// step keeps the total step near maxSectionLength but never below minSectionLength; for
		// example, with a max of 5 and velocity 3, z is 4, and with velocity 5 or more, z is
		// clamped to 2.
		position.z = Mathf.Max(minSectionLength, Mathf.Sqrt(Mathf.Max(0, maxSectionLength*maxSectionLength - linearVelocity * linearVelocity)));
		front.position += position;
		
		front.rotation = Quaternion.LookRotation(position, -position);
		
	}
	
	void UpdateData()
	{
		// During the tutorial the velocity and radius are frozen, so the tunnel's path and size
		// stay fixed.
		if(IsTutorial != SpawnType.Any)
			return ;
		
		float difficulty;
		int thisScore = TutorialScore;
		if(thisScore < 6000){
			// atan maps the score onto difficulty from 0 up toward 1; at 4000 it is 0.5.
			difficulty = Mathf.Atan(thisScore / 4000f) / (Mathf.PI / 2);
		}else if(thisScore < 7000){
			// Holds difficulty at 0.626, which is what the formula above gives at 6000.
			difficulty = 0.626f;
		}else{
			difficulty = Mathf.Atan((thisScore - 4000) / 4000f) / (Mathf.PI / 2);
		}
		// Random.Range with integers excludes the upper bound, so each change happens with
		// probability 1/rateOfChange per node.
		if(Random.Range(0, rateOfChange) == 0){
			
			linearAcceleration = difficulty * maxAcceleration * Random.Range(0.3f, 1.0f);
			linearAcceleration *= Random.Range(0, 2) == 0 ? -1 : 1;
		}
		if(Random.Range(0, rateOfChange) == 0){
			
			angularVelocity = difficulty * maxAngularVelocity * Random.Range(-1.0f, 1.0f);
		}	
		
		rotation += angularVelocity;
		linearVelocity += linearAcceleration;
		linearVelocity = Mathf.Clamp(linearVelocity, -maxVelocity, maxVelocity);
		
		if(thisScore < 4000f){
			// A score of 3250 gives t = 0.5, halfway between maxRadius and minRadius. 0.61538464
			// is 4000/6500, the value at 4000. Lerp clamps t, so at 11600 or more the radius is
			// minRadius.
			radius = Mathf.Lerp(maxRadius, minRadius, thisScore / 6500f);
		}else if(thisScore < 7000f){
			radius = Mathf.Lerp(maxRadius, minRadius, 0.61538464f);
		}else{
			radius = Mathf.Lerp(maxRadius, minRadius, (thisScore + 400) / 12000f);
		}
	}
	
	void SpecialItems()
	{
		// The first call spawns the item to collect and the second the item to avoid; both sit at
		// 0.75 of the radius and carry a localized label.
		if(firstAdvice == 0){
			firstAdvice = 1;
			Item powerup = (Item)Instantiate(itemSchematic[1]);
			
			powerup.transform.parent = transform;
			powerup.CreateItem(front, radius * 0.75f);
			powerup.tunnelRadius = radius * 0.3f;
			items.AddLast(powerup);
			
			OffsetFollow text = (OffsetFollow)Instantiate(adviceText);
			text.ToFollow = powerup.transform;
			text.GetComponent<TextMesh>().text = "Collect".Localize();
		}else{
			firstAdvice = 2;
			Item powerdown = (Item)Instantiate(itemSchematic[0]);
			
			powerdown.transform.parent = transform;
			powerdown.CreateItem(front, radius * 0.75f);
			powerdown.tunnelRadius = radius * 0.3f;
			items.AddLast(powerdown);
			
			OffsetFollow text = (OffsetFollow)Instantiate(adviceText);
			text.ToFollow = powerdown.transform;
			text.GetComponent<TextMesh>().text = "Avoid".Localize();
		}
	}
	
	private int firstAdvice = 0;
	
	private int nodesSinceGoodRing = 0;
	
	private bool CreatingSpecials()
	{
		// While the advice items are still pending, regular spawning is blocked; they appear only
		// after more than 35 nodes and once TutorialScore is positive.
		bool creating = firstPlay && firstAdvice < 2;
		if(creating && TutorialScore > 0 && nodesSinceItem > 35){
			nodesSinceItem = 0;
			SpecialItems();
		}
		return creating;
	}
	
	bool firstPlay = false;
	int lifeAt = 0;
	
	public OffsetFollow adviceText;
	
	void CreateItem()
	{
		nodesSinceItem++;
		
		if(CreatingSpecials())
			return ;
		int thisScore = TutorialScore;
		// On the title screen there is a 1-in-10 chance after 10 nodes. In the tutorial a spawn
		// comes every 30 nodes. Otherwise spawns are forced at 50, or allowed from 20 with a
		// 1-in-n chance where n = (int)(10/e^(score/2800) + 8): 18 at score 0, 11 at 2800, and
		// approaching 8.
		if( 
		 ((Application.loadedLevelName == "Title") && nodesSinceItem > 10 && Random.Range(0, 10) == 0)
		  || (PlayerRotate.countingDown && 
			((IsTutorial != SpawnType.Any && nodesSinceItem >= 30)
		  || (nodesSinceItem >= 50 
			  || (nodesSinceItem >= 20 
			      && Random.Range(0, (int)(10.0f/Mathf.Exp(thisScore/2800.0f) + 8)) == 0)
			  )
			))
		  ){
			nodesSinceItem = 0;
			
			// The life item is spawned once, in place of a normal pick, the first time the score
			// passes lifeAt.
			if(!lifeGiven && thisScore > lifeAt){
				lifeGiven = true;
				AddItem(2);
				return ;
			}
			// While a special is active or the tutorial runs, only the first three entries can be
			// picked.
			int maxItemRange = ((RingController.SpecialActive || IsTutorial != SpawnType.Any) && spawnableItems.Count > 3) ? 3 : spawnableItems.Count;
			int overall = 0;
			
			for(int i = 0; i < maxItemRange; i++) {
				overall += spawnableItems[i].chance;
			}
			
			int value;
			// After four index-0 picks in a row, the roll starts past entry 0's weight, so entry 0
			// cannot be chosen. For example, with weights 60/30/10, rolls 0–59 pick 0, 60–89 pick
			// 1, and 90–99 pick 2.
			if(nodesSinceGoodRing >= 4)
				value = Random.Range(spawnableItems[0].chance, overall);
			else
				value = Random.Range(0, overall);
			int itemChosen = 0;
			
			for(int i = 0; i < maxItemRange; i++){
				itemChosen += spawnableItems[i].chance;
				if(value < itemChosen){
					if(i == 0)
						nodesSinceGoodRing++;
					else
						nodesSinceGoodRing = 0;
					// Until the life has been given, a pick of the life item becomes entry 1.
					if(!lifeGiven && i == 2)
						i = 1;
					AddItem(i);
					return ;
				}
			}
			
		}
	}
	
	private void AddItem(int itemIndex)
	{
		Ring ring = (Ring)Instantiate(spawnableItems[itemIndex].ring);
		
		// Sums the cross weights for the score thresholds already reached, stopping at the first
		// one not reached; entry 0 never counts the last two.
		int maxScoreTo = (itemIndex == 0) ? crossSpawnScores.Length - 2 : crossSpawnScores.Length;
		int crossMaximum = 0;
		
		for(int i = 0; i < maxScoreTo; i++) {
			if(TutorialScore >= crossSpawnScores[i])
				crossMaximum += crossChances[i];
			else break;
		}
		
		int value = Random.Range(0, 10);
		// Random.Range(0, 10) with values 0–6 gives a plain ring 70% of the time; the cross branch
		// needs at least one threshold to have been reached.
		if(crossMaximum == 0 || value <= 6) {
			ring.transform.parent = transform;
			ring.CreateItem(front, radius);
			items.AddLast(ring);
		}else{
			// The roll is below the sum of the reached weights, so the pick always lands on a
			// cross whose threshold was reached.
			value = Random.Range(0, crossMaximum);
			int itemChosen = 0;
			for(int i = 0; i < crossItems.Length; i++)
			{
				itemChosen += crossChances[i];
				if(value < itemChosen){
					Cross cross = (Cross)Instantiate(crossItems[i]);
					cross.transform.parent = transform;
					cross.CreateItem(ring, front, radius);
					items.AddLast(cross);
					return ;
				}
			}
		}
	}
	
	
	void Update() {
		UpdateTutorial();
		UpdateItems();
	}
	
	private float tutorialDT = 0;
	
	/// <summary>
	/// Runs the stages Horizontal → None → Vertical → None → Any. Each None stage is a 5-second
	/// pause; after it, a score below 2000 leads to the vertical stage, and otherwise the tutorial
	/// ends.
	/// </summary>
	void UpdateTutorial()
	{
		if(IsTutorial != SpawnType.Any){
			if(IsTutorial == SpawnType.Horizontal){
				if(!horizontalTutorial.activeSelf)
					horizontalTutorial.SetActive(true);
				if(Player.Score > HORIZONTAL_CHANGE){
					isTutorial = SpawnType.None;
					Player.currentPlayerState = PlayerState.ChangedDirecting;
					DisplayText3D.Show("Nice!".Localize());
				}
			}else if(IsTutorial == SpawnType.Vertical){
				if(!verticalTutorial.activeSelf){
					verticalTutorial.SetActive(true);
					horizontalTutorial.SetActive(false);
				}
				if(Player.Score > VERTICAL_CHANGE){
					isTutorial = SpawnType.None;
					Player.currentPlayerState = PlayerState.ChangedDirecting;
					DisplayText3D.Show("Good job!".Localize());
				}
			}else{
				tutorialDT += Time.deltaTime;
				Player.currentPlayerState = PlayerState.ChangedDirecting;
				if(tutorialDT >= 5){
					tutorialDT = 0;
					if(Player.Score < VERTICAL_CHANGE)
						isTutorial = SpawnType.Vertical;
					else{
						DestroyImmediate(verticalTutorial);
						DestroyImmediate(horizontalTutorial);
						tutorialPlaying = true;
						isTutorial = SpawnType.Any;
					}
				}
			}
		}
	}
	
	LinkedList<Item> items;
	
	void UpdateItems()
	{
		if(Application.loadedLevelName != "Title"){
			var item = items.First;
			while(item != null){
				var next = item.Next;
				if(item.Value == null){
					items.Remove(item);
				} else if(item.Value.transform.position.z + radius < player.position.z){
					Destroy(item.Value.gameObject);
					items.Remove(item);
				}
				item = next;
			}
		}
	}
	
	bool lifeGiven = false;
}
