using UnityEngine;

public class Movement : MonoBehaviour {
	public static float speedScale = 1;//used to pause(0) the game or slow it down/speed it up.
	public static float startSpeed = 350;
	public static float maxSpeed = 450;
	public float speed;
	private float startTime;
	public float timeToReachMaxSpeed = 60;
	
	// Use this for initialization
	void Start () {
		startTime = Time.time;
		speedScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		float speedFraction;
		if(Time.time-startTime < timeToReachMaxSpeed){
			speedFraction = Mathf.Lerp(startSpeed, maxSpeed, (Time.time-startTime)/(timeToReachMaxSpeed));
		}
		else{
			speedFraction = maxSpeed;
		}
		speed =  speedScale*Camera.main.GetComponent<MusicController>().Pitch*speedFraction;
		Vector3 moveForward = new Vector3(0, 0, Time.deltaTime*speed);
		transform.Translate(moveForward);
	}
}
