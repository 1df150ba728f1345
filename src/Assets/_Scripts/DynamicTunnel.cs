using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DynamicTunnel : MonoBehaviour
{	
	private Mesh mesh;
	public Transform player;
	
	private int numUpdatedNodes;
	
	public TunnelNode frontNode;
	public TunnelNode endNode;
	private int backIndex;
	
	private Vector3[] vertices;
	private Vector3[] normals;
	private Vector2[] uv;
	private int[] triangles;
	
	public int sides = 50;
	public int sections = 100;

	public float maxSectionLength = 5.0f;
	public float minSectionLength = 2.0f;
	public float radius = 30;
	public float percentageUntilUpdate = 0.5f;

	// Acceleration curves
	public int rateOfChange = 10;
	private Vector3 dEuler;

	public float linearAcceleration;
	public float linearVelocity;
	public Vector3 velocity;

	public float maxAcceleration = 0.2f;
	public float maxVelocity = 20.0f;

	public float angularVelocity;
	public float rotation;
	public float maxAngularVelocity = 0.1f;
	
	public Transform front;
	public Transform prevFront;
	
	public float spawnTickLength = 0.5f;
	float spawnTickElapsedTime = 0f;
	
	public Item[] itemSchematic;
	public float[] chanceItemSpawns;
	LinkedList<Item> items;
	
	/// <summary>
	/// Called before the first frame update
	/// </summary>
	void Start()
	{
		items = new LinkedList<Item>();
		
		CreateNodes();
		CreateMesh();
		
		mesh = GetComponent<MeshFilter>().mesh;
		mesh.vertices = vertices;
		mesh.normals = normals;
		mesh.uv = uv;
		mesh.triangles = triangles;
	}
	
	/// <summary>
	/// Creates the nodes for the tunnel
	/// </summary>
	private void CreateNodes()
	{
		//First node starts at origin
		Vector3 position = transform.position;
		//Instantiation of new nodes
		endNode = new TunnelNode();
		
		TunnelNode tmp = endNode;
		tmp.radius = radius;
		
		// Vertical faces are built by moving in positive z direction
		for (int i = 0; i < sections+1; i++)
		{
			tmp.nextNode = new TunnelNode();
			tmp = tmp.nextNode;
			position.z += maxSectionLength;
			tmp.radius = radius;
		}
	
		frontNode = tmp;
		frontNode.nextNode = endNode;
	}
	
	/// <summary>
	/// Creates the initial mesh
	/// </summary>
	private void CreateMesh()
	{
		// Rows come in pairs: each section owns a start row and an end row of sides + 1 vertices,
		// so one section can be rewritten without touching its neighbours. For example, 100
		// sections give 200 rows.
		vertices = new Vector3[2 * sections * (sides + 1)];
		normals = new Vector3[vertices.Length];
		uv = new Vector2[vertices.Length];
		triangles = new int[3 * vertices.Length];
		float dTheta = 2.0f*Mathf.PI/sides;
		
		// Build the cylinder faces
		for (int i = 0; i < sides; i++)
		{
			float cos = Mathf.Cos(i * dTheta);
			float sin = Mathf.Sin(i * dTheta);
			Vector3 normal = new Vector3(cos, sin);
			
			// Row j sits at ring (j + 1) / 2, so row 0 is at z = 0 and rows 1 and 2 share z =
			// maxSectionLength, the end of one section and the start of the next.
			for (int j = 0; j < 2 * sections; j++)
			{
				// x = ycos(angle), y = ysin(angle), z = index*distance bewteen nodes
				vertices[(sides + 1) * j + i] = new Vector3(radius * cos,	// x
					radius * sin,	// y
					((j + 1)/2) *maxSectionLength);	
				
				normals[(sides + 1) * j + i] = normal;
				uv[(sides + 1) * j + i] = new Vector2((float) i/sides, 
					(float)((j+1)/2)/ sections);
			}
		}
		
		// The seam is at i = sides due to the texture wrapping
		for (int i = 0; i < 2 * sections; i++)
		{
			vertices[(sides + 1) * i + sides] = new Vector3(radius, 0, (i+1)/2 * maxSectionLength);
			normals[(sides + 1) * i + sides] = new Vector3(1,0);
			uv[(sides + 1) * i + sides] = new Vector2(1, (float)((i+1)/2)/sections);
		}
		
		// This matches the z of the last row of the initial mesh, so the first new section starts
		// where the built tunnel ends.
		prevFront.position = new Vector3(0, 0, maxSectionLength * sections);
		front.position = prevFront.position;
		
		CreateTriangles();
	}
	
	/// <summary>
	/// Creates the triangles for the initial mesh
	/// </summary>
	private void CreateTriangles()
	{
		triangles = new int[12 * (sides + 1) * (sections + 1)];
		
		//Adding Cylinders' sides triangles
		int indexTriangles = 0;
		for (int i = 0; i < sides; i++)
		{
			// Stepping by 2 keeps each quad inside one section's row pair and never bridges two
			// sections.
			for (int j = 0; j < 2 * sections; j+=2)
			{
				triangles[indexTriangles++] = ((sides + 1) * j + i);
				triangles[indexTriangles++] = ((sides + 1) * j + (i + 1));
				triangles[indexTriangles++] = ((sides + 1) * (j + 1) + i);
				
				triangles[indexTriangles++] = ((sides + 1) * (j + 1) + (i + 1));
				triangles[indexTriangles++] = ((sides + 1) * (j + 1) + i);
				triangles[indexTriangles++] = ((sides + 1) * j + i + 1);
			}
		}
	}
	
	/// <summary>
	/// Set the velocities and creates a unit circle map
	/// </summary>
	private void CreateUnitCircleMap()
	{
		UpdateData();
		
		Vector3 displacement;
		displacement.x = linearVelocity * Mathf.Cos(rotation);
		displacement.y = linearVelocity * Mathf.Sin(rotation);
		// The step length stays maxSectionLength while |linearVelocity| is at most
		// maxSectionLength. For example, length 5 and velocity 3 give z = 4. Beyond that, z is 0
		// and the step grows longer.
		displacement.z = Mathf.Sqrt(Mathf.Max(0, maxSectionLength * maxSectionLength - linearVelocity * linearVelocity));
		
		front.position += displacement;
		front.rotation = Quaternion.LookRotation(displacement, -displacement);
	}
	
	/// <summary>
	/// Updates the data
	/// </summary>
	void UpdateData()
	{
		// The integer Range excludes its upper bound, so each call changes the value with chance 1
		// / rateOfChange.
		if(Random.Range(0, rateOfChange) == 0)
		{
			// Atan keeps the difficulty factor below pi/2 however large the difficulty grows.
			linearAcceleration = Mathf.Atan(GameData.Difficulty) * maxAcceleration * Random.Range(-1.0f, 1.0f);
		}
		if(Random.Range(0, rateOfChange) == 0)
		{
			angularVelocity = Mathf.Atan(GameData.Difficulty) * maxAngularVelocity * Random.Range(-1.0f, 1.0f);
		}
		
		rotation += angularVelocity;
		linearVelocity += linearAcceleration;
		linearVelocity = Mathf.Clamp(linearVelocity, -maxVelocity, maxVelocity);
	}
	
	/// <summary>
	/// Updates the mesh
	/// </summary>
	public void UpdateMesh(int numUpdates)
	{
		float dTheta = 2.0f * Mathf.PI / sides;
		for(int k = 0; k < numUpdates; k++)
		{
			//On last update, add ring
			if (k == numUpdates - 1)
			{
				CreateRing();
			}
			
			CreateUnitCircleMap();
			
			// Update Cylinder
			
			Matrix4x4 prevMatrix = prevFront.localToWorldMatrix;
			Matrix4x4 matrix = front.localToWorldMatrix;
			
			for (int i = 0; i < sides  +1 ; i++)
			{
				float cos, sin;
				if (i < sides)
				{
					cos = Mathf.Cos(i * dTheta);
					sin = Mathf.Sin(i * dTheta);
				}
				else	// The seam is located at i = sides due to the texture wrapping
				{
					cos = 1;
					sin = 0;
				}
				
				vertices[(sides + 1) * backIndex + i] = prevMatrix.MultiplyPoint(new Vector3(
					radius * cos, radius * sin));
				vertices[(sides + 1) * (backIndex + 1) + i] = matrix.MultiplyPoint(new Vector3(
					radius * cos, radius * sin));
			}
			
			// This is a ring buffer of sections: the oldest section's two rows are overwritten
			// each step and wrap back to 0 after 2 * sections rows.
			backIndex = (backIndex + 2) % (2*sections);
			
			// End movement
			frontNode = endNode;
			endNode = endNode.nextNode;
			prevFront.position = front.position;
			prevFront.rotation = front.rotation;
			prevFront.localScale = front.localScale;
		}
		
		numUpdatedNodes += numUpdates;
		
		// The mesh is uploaded only after a share of sections has changed. For example, 100
		// sections at 0.5 upload after 51 updates.
		if((float)numUpdatedNodes/sections > percentageUntilUpdate)
		{
			StartCoroutine(CreateThreadMesh());
		}
	}
	
	private IEnumerator CreateThreadMesh()
	{
		numUpdatedNodes = 0;
		mesh.vertices = vertices;
		// The moved vertices leave the old bounds, and stale bounds would cull the tunnel wrongly.
		mesh.RecalculateBounds();
		yield return 0;
	}
	
	/// <summary>
	/// Creates the ring to add to the level
	/// </summary>
	private void CreateRing()
	{
		// The tick shrinks from 10 s at start to 1 s after 300 s and then stays there, overriding
		// the inspector value.
		spawnTickLength = Mathf.Lerp(10f, 1f, Time.time / 300f);
		
		//First check to see if enough time has passed to instantiate a new ring
		if (spawnTickElapsedTime >= spawnTickLength)
		{
			// Subtracting keeps leftover time, so spawns do not drift later each tick.
			spawnTickElapsedTime -= spawnTickLength;
			
			float tickValue = UnityEngine.Random.Range(0f, 100f);
			float percentage = 0;
			//Instantiate it according to the chance
			for (int i = 0; i < itemSchematic.Length; ++i)
			{
				// Chances add up in percent. If they total under 100, the rest of the range spawns
				// nothing.
				percentage += chanceItemSpawns[i];
				if (tickValue < percentage)
				{
					var item = Instantiate(itemSchematic[i]) as Item;
					item.transform.parent = transform;
					//Set its ring's parameters based on the tunnel's params
					item.CreateItem(front,radius);
					items.AddLast(item);
					break;
				}
			}
		}
	}
	
	void Update()
	{
		spawnTickElapsedTime += Time.deltaTime;
		UpdateRings();
	}
	
	//Destroys rings that have passed by the player
	private void UpdateRings()
	{
		for (LinkedListNode<Item> item = items.First, next; item != null; item = next) {
			// Next is read before Remove, because the removed node is detached from the list.
			next = item.Next;
			if (item.Value.transform.position.z + radius < player.position.z) items.Remove(item);
		}
	}
}
