/*
 * Picks texa or texb at random, since integer Random.Range(1, 3) gives 1 or 2, puts it on this
 * renderer and CarTrunk, then removes itself.
 */
using UnityEngine;

public class CarColourScr : MonoBehaviour {
	int seltex=1;
	public Texture2D texa;
	public Texture2D texb;
	
	public GameObject CarTrunk;
	// Use this for initialization
	void Start () {
		  seltex= Random.Range(1, 3);
		if(seltex==1){
		renderer.material.mainTexture=texa;
		CarTrunk.renderer.material.mainTexture=texa;
		}
		if(seltex==2){
		renderer.material.mainTexture=texb;
		
		CarTrunk.renderer.material.mainTexture=texb;
		}
		
		Destroy(this);
	}
	
}
