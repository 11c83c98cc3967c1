/*
 * On spawn, plays one of six assigned clips, picked at random, through the object's AudioSource.
 */
using UnityEngine;

public class DeadMan : MonoBehaviour {

	public AudioClip clip1;
	public AudioClip clip2;
	public AudioClip clip3;
	public AudioClip clip4;
	public AudioClip clip5;
	public AudioClip clip6;





	// Use this for initialization
	void Start () {
	
		// The integer overload of Random.Range excludes its maximum, so rand is 1 to 6 and every
		// value matches exactly one case.
		int rand = Random.Range (1, 7);

		switch (rand){

			case 1 :
			GetComponent<AudioSource>().PlayOneShot(clip1);
			break;

			case 2 :
			GetComponent<AudioSource>().PlayOneShot(clip2);
			break;

			case 3 :
			GetComponent<AudioSource>().PlayOneShot(clip3);
			break;

			case 4 :
			GetComponent<AudioSource>().PlayOneShot(clip4);
			break;

			case 5 :
			GetComponent<AudioSource>().PlayOneShot(clip5);
			break;

			case 6 :
			GetComponent<AudioSource>().PlayOneShot(clip6);
			break;

		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
