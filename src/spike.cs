/*
 * Moves a spike between its start position and y = -10 every rateF seconds, and plays soundClose
 * each time it moves down to -10.
 */
using UnityEngine;

[System.Serializable]
public class spike : MonoBehaviour {


	public Vector3 homePoint;

    public bool spikeClose ;
    public AudioClip soundClose;

    public float rateF = 2.8f;
    private float nextF;




	public virtual void Start () {
        homePoint = transform.position;
	}
  
	public virtual void Update () {
        countDown();

		 if(spikeClose){transform.position=new Vector3(transform.position.x,-10,transform.position.z);}
		else{transform.position=homePoint;}
	}
    public virtual void countDown(){

        if(Time.time > nextF)
        {
            // nextF starts at 0, so the first toggle comes on the first frame; after that each
            // state lasts rateF seconds.
            nextF = Time.time + rateF ;

            if (spikeClose){spikeClose=false;}else{ GetComponent<AudioSource>().clip = soundClose;
                    	GetComponent<AudioSource>().Play();spikeClose=true;
            }
    }

	}
    public virtual void Main () {}
}
