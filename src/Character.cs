/*
 * Plays the team character's kick animations and sound, and turns it to face the required side.
 * Update handles the head, shoulder, knee and foot flags: it clears each one and moves the
 * Animator from idle to that pose. The aHead-style methods return it to idle and queue a facing
 * change, which Update then applies from GameManager.charRotateLeft.
 */
using UnityEngine;

public class Character : MonoBehaviour {
	
	public GameObject gameManager;
	
	public string[] TeamAnimator = new string[24];
	public bool head, shoulder, knee, foot;
	
	bool changeOrient = false;
	
	GameObject musicOff;
	
	LoadXmlData lxml;
	
	void Start () {
		
		lxml = GameObject.Find("international").GetComponent<LoadXmlData>();
		
		// The controller path repeats the team entry, so entry "X" loads "Animations/X/X";
		// teamChoice must index one of the 24 entries.
		gameObject.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("Animations/" + TeamAnimator[lxml.teamChoice] + "/" + TeamAnimator[lxml.teamChoice], typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
				
		gameObject.GetComponent<Animator>().SetBool("idle", false);
		
		musicOff = GameObject.Find("Music");
		
	}
	
	void Update () {	
		
		if(head){
			
			// Clearing the flag first makes each request play only once; the other three blocks
			// follow the same pattern.
			head = false;
			
			gameObject.GetComponent<Animator>().SetBool("idle",false);
			gameObject.GetComponent<Animator>().SetBool("head",true);
			
			// Sound is skipped while the "Music" object's audioOff is set.
			if(!musicOff.GetComponent<Music>().audioOff){
				audio.Play();
			}
		}
		
		if(shoulder){
			
			shoulder = false;
			
			gameObject.GetComponent<Animator>().SetBool("idle",false);
			gameObject.GetComponent<Animator>().SetBool("shoulder",true);
			
			if(!musicOff.GetComponent<Music>().audioOff){
				audio.Play();
			}
		}
				
		if(knee){
			
			knee = false;
			
			gameObject.GetComponent<Animator>().SetBool("idle",false);
			gameObject.GetComponent<Animator>().SetBool("knee",true);
			
			if(!musicOff.GetComponent<Music>().audioOff){
				audio.Play();
			}
		}
		
		if(foot){
			
			foot = false;
			
			gameObject.GetComponent<Animator>().SetBool("idle",false);
			gameObject.GetComponent<Animator>().SetBool("foot",true);
			
			if(!musicOff.GetComponent<Music>().audioOff){
				audio.Play();
			}
		}
		
		if(changeOrient){
			changeOrient = false;
			// Facing left is a 180° turn about the Y axis.
			if(gameManager.GetComponent<GameManager>().charRotateLeft){
				transform.rotation = Quaternion.Euler(new Vector3(0,180,0));
			} else {
				transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
			}
		}
	}
	
	/// <summary>
	/// Clears the pose bool and returns to idle; the facing change waits for the next Update.
	/// </summary>
	void aHead(){
		gameObject.GetComponent<Animator>().SetBool("head",false);
		gameObject.GetComponent<Animator>().SetBool("idle",true);
		changeOrient = true;
	}
	
	void aShoulder(){
		gameObject.GetComponent<Animator>().SetBool("shoulder",false);
		gameObject.GetComponent<Animator>().SetBool("idle",true);
		changeOrient = true;
	}
	
	void aKnee(){
		gameObject.GetComponent<Animator>().SetBool("knee",false);
		gameObject.GetComponent<Animator>().SetBool("idle",true);
		changeOrient = true;
	}
	
	void aFoot(){
		gameObject.GetComponent<Animator>().SetBool("foot",false);
		gameObject.GetComponent<Animator>().SetBool("idle",true);
		changeOrient = true;
	}
	
}
