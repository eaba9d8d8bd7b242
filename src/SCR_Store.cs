/*
 * With two fingers down, drags the StoreHolder object sideways by the first touch's movement.
 * Otherwise it slides the object back toward its starting position at PageSpeed units per second.
 */
using UnityEngine;

public class SCR_Store : MonoBehaviour {

	private GameObject holder;
	private Vector3 CurrentPagePos;
	private float PageSpeed;
	// Use this for initialization
	void Start () {
	   holder = GameObject.Find("StoreHolder");
	   CurrentPagePos = holder.transform.position;
	   PageSpeed = 10f;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.touchCount == 2)
		{
			Vector3 Target = holder.transform.position;
			
			Target.x += Input.GetTouch(0).deltaPosition.x * Time.deltaTime;
			holder.transform.position = Target;
		}
		else{
			// Stops once within 0.15 units. Each step is clamped to the remaining distance, so it
			// cannot overshoot.
			float distanceToGo = Vector3.Distance(holder.transform.position,CurrentPagePos);
			if(distanceToGo > 0.15f)
			{
			
				if(holder.transform.position.x < CurrentPagePos.x)
				{
					holder.transform.position += new Vector3(Mathf.Clamp(PageSpeed * Time.deltaTime, 0, distanceToGo),0,0);
				}else{
					holder.transform.position -= new Vector3(Mathf.Clamp(PageSpeed * Time.deltaTime, 0, distanceToGo),0,0);
				}
			}
		}

	}
}
