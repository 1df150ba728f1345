using UnityEngine;

public class HitWall : MonoBehaviour {
	public int collisionLayer = 9;
	public Vector3 segmentPosition;
	public SectionedTunnel sectionedTunnel;
	public TunnelNode closestBackNode;
	public float distanceOverRadius;
	public float distance;
	public float radius;
	// Use this for initialization
	void Start () {
		closestBackNode = sectionedTunnel.backNode;
		//the list is circular so our closestBackNode will be the backnode and going in the nextNode direction
		// we need to go numberOfNodes/2 to be back at the start
		for(int i = 0; i < sectionedTunnel.numberOfNodes/2; i++){
			closestBackNode = closestBackNode.nextNode;
		}
		transform.position = closestBackNode.position;
	}
	
	void LateUpdate (){
		CheckCollisions();
	}
	
	void CheckCollisions(){
		TunnelNode firstNode;
		TunnelNode secondNode;
		//output these
		GetClosestNodes(out firstNode, out secondNode);
		Vector3 pointX = transform.position - firstNode.position;
		Vector3 pointY = secondNode.position - firstNode.position;
		float magProjection = (Vector3.Dot(pointX,pointY)/Vector3.Dot(pointY,pointY));
		//prevents the player from getting pulled behind firstNode
		if(magProjection < 0){
			magProjection = 0;
		}
		Vector3 vectorProjection = magProjection*pointY;
		segmentPosition = (firstNode.position)+vectorProjection;
		//we know have which line segment we are closest to, now which node is linear combination of the segments?
		radius = Mathf.Lerp(firstNode.radius, secondNode.radius, (Vector3.Magnitude(vectorProjection)/Vector3.Magnitude(pointY)));
		distance = Vector3.Distance(segmentPosition,transform.position);
		distanceOverRadius = distance/radius;
		if(distance > (radius + 2)){
			Player.currentPlayerState = PlayerState.Dead;
			transform.position = segmentPosition + firstNode.radius * (transform.position - segmentPosition).normalized;
		}
	}
	
	void GetClosestNodes(out TunnelNode firstNode, out TunnelNode secondNode){
		//set the starting nodes.
		firstNode = closestBackNode;
		secondNode = closestBackNode.nextNode;
		int numUpdatesToTunnel = 0;
		//potentially very quick if we have to pass many segments, but most of the time we don't
		//this kind of hurts because we have to do a loop every frame instead. if we don't have to loop though, we are doing fewer calculcations
		while((transform.position-firstNode.position).sqrMagnitude + (transform.position-secondNode.position).sqrMagnitude
			> (transform.position-secondNode.position).sqrMagnitude + (transform.position-secondNode.nextNode.position).sqrMagnitude){
			firstNode = secondNode;
			secondNode = secondNode.nextNode;
			numUpdatesToTunnel++;
			if(PlayerRotate.gameStarted){ 
				Player.Score++; 
			}
		}
		closestBackNode = firstNode;
		if(numUpdatesToTunnel>0){
			sectionedTunnel.UpdateNodes(numUpdatesToTunnel);
		}
	}
	
	//for debugging purposes
	void DebugSections(TunnelNode firstNode, TunnelNode secondNode, Color color, int numSections){
		for(int i =0; i < numSections; i++){
			DebugSections(firstNode,secondNode, color);
			firstNode = firstNode.nextNode;
			secondNode = secondNode.nextNode;
		}
	}
	
	void DebugSections(TunnelNode firstNode, TunnelNode secondNode, Color color){
		Vector3 pos1 = firstNode.position;
		Vector3 pos2 = secondNode.position;
		float rad1 = firstNode.radius;
		float rad2 = secondNode.radius;
		
		Vector3 rightP1 = (pos1 + rad1*Vector3.right);
		Vector3 leftP1 = (pos1 + rad1*Vector3.left);
		Vector3 upP1 = (pos1 + rad1*Vector3.up);
		Vector3 downP1 = (pos1 + rad1*Vector3.down);
		
		Vector3 rightP2 = (pos2+ rad2*Vector3.right);
		Vector3 leftP2 = (pos2+ rad2*Vector3.left);
		Vector3 upP2 = (pos2+ rad2*Vector3.up);
		Vector3 downP2 = (pos2+ rad2*Vector3.down);
		//lines 1-4 just look smoother
		Debug.DrawLine(rightP1,rightP2, color);
		Debug.DrawLine(leftP1,leftP2, color);
		Debug.DrawLine(upP1,upP2, color);
		Debug.DrawLine(downP1,downP2, color);
		DebugRadius(pos1, rad1, color);
		DebugRadius(pos2, rad2, color);
	}
	
	void DebugRadius(Vector3 pos, float radius, Color color){
		Vector3 right = pos + radius*Vector3.right;
		Vector3 left = pos + radius*Vector3.left;
		Vector3 up = pos + radius*Vector3.up;
		Vector3 down = pos + radius*Vector3.down;
		
		Debug.DrawLine(pos,right, color);
		Debug.DrawLine(pos,left, color);
		Debug.DrawLine(pos,up, color);
		Debug.DrawLine(pos,down, color);
		
		Debug.DrawLine(right, up, color);
		Debug.DrawLine(up,left, color);
		Debug.DrawLine(left,down, color);
		Debug.DrawLine(down,right, color);
	}
}
