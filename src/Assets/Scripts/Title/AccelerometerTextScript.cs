/*
 * Each frame, writes the accelerometer axes to three decimals and the gyroscope attitude into this
 * object's GUIText.
 */
using UnityEngine;

public class AccelerometerTextScript : MonoBehaviour
{
	void Update()
	{
		Vector3 accBuffer = Input.acceleration;
		GetComponent<GUIText>().text = "Accelerometer: "+ accBuffer.x.ToString("0.000") + ", "
										+ accBuffer.y.ToString("0.000") + ", "
									 	+ accBuffer.z.ToString("0.000") + "\n"
									 	+ "Gyroscope Rotation: " + Input.gyro.attitude.ToString();
	}
}
