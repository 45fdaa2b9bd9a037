/*
 * Jitters the camera by a random offset scaled by the public static shakeInt, decays shakeInt each
 * frame, and always eases the camera back to its start position.
 */
using UnityEngine;

public class cameraShake : MonoBehaviour 
{
public static int shakeInt;
public int decrease = 10;
public float magnitude = 0.0125f;
public Vector3 cameraStart;
	// Use this for initialization
	void Start () 
	{
	cameraStart = transform.position;
	}

		void Update()
		{  
			if (shakeInt < 0)
		   {
		        shakeInt = 0;
		   }
		   
            if(shakeInt != 0)
            {
        	// The int cast truncates: at 60 fps with decrease 10, 5 becomes (int)(5 - 0.833) = 4,
        	// while 1 becomes (int)0.833 = 0.
        	shakeInt = (int)(shakeInt - 1 * decrease * shakeInt * Time.deltaTime);
            }
		   
            Transform t = transform;
			
            if(shakeInt > 0)
		    {
                 t.position = new Vector3
                    (t.position.x + Random.Range(-magnitude * shakeInt, magnitude * shakeInt)/10, t.position.y, t.position.z);
            
		         t.position = new Vector3
                    (t.position.x, t.position.y+ Random.Range(-magnitude * shakeInt, magnitude * shakeInt)/10, t.position.z);
            
		    }            

        transform.position = Vector3.Lerp(transform.position, cameraStart, Time.deltaTime * 10); 
		}
}
