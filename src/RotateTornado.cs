using UnityEngine;

[System.Serializable]
public class RotateTornado : MonoBehaviour{
	
	public float speed=30;
	Vector3 pivot =new Vector3(0,50,0);
	
	// Update is called once per frame
	public virtual void Update () {
		 // Scaling by deltaTime makes speed degrees per second: 30 gives one full orbit every 12
		 // seconds.
		 transform.RotateAround(pivot, Vector3.up, speed * Time.deltaTime);
	
	}
} //eof class
