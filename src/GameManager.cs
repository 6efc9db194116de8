/*
 * Runs the kick-timing game as a state machine held in gameState. The first tap launches the ball.
 * Update waits for the ball to start falling and then enters BallDown, where the ball is tinted
 * and a circle shrinks toward the target height timeLine[randomKick]. A tap in BallDown is judged
 * by screen side against charRotateLeft and by ball height. It then awards points or combo bonuses
 * and sets the matching Character flag. A wrong side, a miss, or the ball dropping to 1.65 calls
 * GameOver, which saves PlayerPrefs and loads "gameover" two seconds later.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
	
	public GameObject[] character = new GameObject[4];
	public GameObject mainCharacter;
	public GameObject mainBall;
	public GameObject mainBallCircle;
	
	public GameObject groundWall;
	public GameObject leftWall;
	public GameObject rightWall;
	
	public TextMesh nScore;
	public TextMesh nKick;
	
	/// <summary>
	/// Kick the next tap is judged against, 0 to 3; it indexes timeLine and character and picks the
	/// Character flag.
	/// </summary>
	public int randomKick = 3;
	public bool Pause;
	/// <summary>
	/// True when taps must land at world x &lt;= 0; it also sets the direction of the wall slide
	/// and of the game-over push.
	/// </summary>
	public bool charRotateLeft;
	
	/// <summary>
	/// A tap still counts while the ball is up to 0.4 below the target height.
	/// </summary>
	float correctTimeLine = 0.4f;
	
	// Timeline.
	float[] timeLine = new float[4];
	
	public AudioClip[] kickAudio = new AudioClip[5];
	
	/// <summary>
	/// Perfect-streak counters: Amazing pays at 10 and restarts, Incredible pays at 100.
	/// </summary>
	int comboKickAmazing;
	int comboKickIncredible;
	bool comboPerfect;
	
	GameObject musicOff;
	
	public enum State{
		Wait,
		Complete,
		Start,
		NextStep,
		PauseOn,
		PauseOff,
		BallDown,
		BallUp,
		WaitKick,
		GameOver
	}
	public State gameState;
	 
	void Start () {
		
		comboKickAmazing = 0;
		comboKickIncredible = 0;
		
		gameState = State.Start;
		
		musicOff = GameObject.Find("Music");
		
		mainBall.GetComponent<BallRandomRotate>().pause = true;
		
		// Assign timeLine.
		timeLine[0] = 6.5f;
		timeLine[1] = 4.3f;
		timeLine[2] = 2.6f;
		// Targets fall from 6.5 for index 0 to 2 for index 3.
		timeLine[3] = 2f;
		
		// The opening kick is judged against timeLine[3] = 2.
		randomKick = 3;
		
		nScore.text = ("0");
		
		// This object's collider must be on for OnMouseDown to receive the first tap.
		collider2D.enabled = true;
		mainBallCircle.renderer.enabled = false;
		character[0].collider2D.enabled = false;
		character[1].collider2D.enabled = false;
		character[2].collider2D.enabled = false;
		character[3].collider2D.enabled = false;

	}
	
	/// <summary>
	/// Prepares the next kick: it picks a new randomKick, hides the circle and character colliders,
	/// returns to BallUp and restarts the wall slide.
	/// </summary>
	void NextStep(){
		
		randomKick = Random.Range(0,4);
		
		// Update Balls.
		mainBallCircle.renderer.enabled = false;
				
		character[0].collider2D.enabled = false;
		character[1].collider2D.enabled = false;
		character[2].collider2D.enabled = false;
		character[3].collider2D.enabled = false;
		
		gameState = State.BallUp;
		
		// Stopping by name before restarting keeps only one wall slide running.
		StopCoroutine("moveWall");
		StartCoroutine("moveWall");
	}
	
	void OnMouseDown(){
		
		if(gameState == State.Start){
			
			// Disable collider from this.
			collider2D.enabled = false;
			
			// Enable gravity.
			mainBall.GetComponent<BallRandomRotate>().pause = false;
			
			mainBall.rigidbody2D.AddForce(new Vector2(0,590));
			
			mainCharacter.GetComponent<Character>().foot = true;
			
			// Moving to BallUp here stops the same tap from also passing the BallDown check below.
			gameState = State.BallUp;
		}
		
		if(gameState == State.BallDown){
		
			mainBallCircle.renderer.enabled = false;
			
			// Wait and the disabled collider block further taps until animateCircle re-enables it.
			gameState = State.Wait;
			
			collider2D.enabled = false;
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
			// With charRotateLeft the tap must be at x <= 0, otherwise at x > 0; the wrong half
			// ends the game.
			if(ray.origin.x > 0 && charRotateLeft == true){
				GameOver();
			} else if(ray.origin.x <= 0 && charRotateLeft == false){
				GameOver();
			} else {
				
				// The window is (target - 0.4, target + 3); with target 2, a ball at 1.5 ends the
				// game.
				if(mainBall.transform.position.y < timeLine[randomKick] + 3){
					if(mainBall.transform.position.y > timeLine[randomKick] - correctTimeLine){
						
						// Height above the target sets the grade: above 2 is Poor (+5), above 1 is
						// Nice (+10), otherwise Perfect. For example, with target 2 a ball at 3.4
						// gives Nice.
						audio.Stop();
						
						// Up Score.
						if(mainBall.transform.position.y - timeLine[randomKick] > 2){
							
							nScore.text = ((int.Parse(nScore.text)) + 5).ToString();
							
							Instantiate(Resources.Load("Poor"), new Vector3(0, 7, 0), Quaternion.Euler(new Vector3(0,0,0)));
							Instantiate(Resources.Load("5"), new Vector3(-1.266f, 11.056f, 0), Quaternion.Euler(new Vector3(0,0,0)));
							
							comboKickIncredible = 0;
							comboKickAmazing = 0;
							
							audio.clip = kickAudio[0];
							
						} else if(mainBall.transform.position.y - timeLine[randomKick] > 1){
							
							nScore.text = ((int.Parse(nScore.text)) + 10).ToString();
							
							Instantiate(Resources.Load("Nice"), new Vector3(0, 7, 0), Quaternion.Euler(new Vector3(0,0,0)));
							Instantiate(Resources.Load("10"), new Vector3(-1.266f, 11.056f, 0), Quaternion.Euler(new Vector3(0,0,0)));
							
							comboKickIncredible = 0;
							comboKickAmazing = 0;
							
							audio.clip = kickAudio[1];
							
						} else {
							
							// comboPerfect stays true once set, so later streaks count up from the
							// zeros written by Poor and Nice.
							if(comboPerfect){
								
								comboKickAmazing++;
								comboKickIncredible++;
								
							} else {
								
								comboPerfect = true;
								
								comboKickAmazing = 1;
								comboKickIncredible = 1;
								
							}
							
							// Amazing.
							if(comboKickAmazing == 10 && comboKickIncredible < 100){
							
								// The 10th perfect in a row pays +100 instead of +15. The
								// Incredible < 100 test sends the 100th, when Amazing is also 10,
								// to the +1000 branch.
								nScore.text = ((int.Parse(nScore.text)) + 100).ToString();
								
								Instantiate(Resources.Load("Amazing"), new Vector3(0, 7, 0), Quaternion.Euler(new Vector3(0,0,0)));
								Instantiate(Resources.Load("100"), new Vector3(-1.266f, 11.056f, 0), Quaternion.Euler(new Vector3(0,0,0)));
								
								audio.clip = kickAudio[3];
								
								comboKickAmazing = 0;
								
							// Incredible.
							} else if(comboKickIncredible == 100){
							
								nScore.text = ((int.Parse(nScore.text)) + 1000).ToString();
								
								Instantiate(Resources.Load("Incredible"), new Vector3(0, 7, 0), Quaternion.Euler(new Vector3(0,0,0)));
								Instantiate(Resources.Load("1000"), new Vector3(-1.266f, 11.056f, 0), Quaternion.Euler(new Vector3(0,0,0)));
								
								audio.clip = kickAudio[4];
								
								comboKickIncredible = 0;
								comboKickAmazing = 0;
							
							// Normal.
							} else {
								
								nScore.text = ((int.Parse(nScore.text)) + 15).ToString();
								
								Instantiate(Resources.Load("Perfect"), new Vector3(0, 7, 0), Quaternion.Euler(new Vector3(0,0,0)));
								Instantiate(Resources.Load("15"), new Vector3(-1.266f, 11.056f, 0), Quaternion.Euler(new Vector3(0,0,0)));
								
								audio.clip = kickAudio[2];
								
							}
							
						}
						
						if(!musicOff.GetComponent<Music>().audioOff){
							audio.Play();
						}						
						
						// Enables the collider for the judged kick's part, reverses the ball's
						// spin and picks a new side for the next tap.
						character[randomKick].collider2D.enabled = true;
					
						// Rotate Ball.
						mainBall.GetComponent<BallRandomRotate>().angleClock = !mainBall.GetComponent<BallRandomRotate>().angleClock;
						
						// Rotate char.
						charRotateLeft = Random.Range(0,2) == 0;
						
						nKick.text = ((int.Parse(nKick.text))+1).ToString();
						
					} else {
					
						GameOver();
						
					}
				} else {
					
					GameOver();
					
				}
			}
			
			// Runs after every judged tap, including ones that called GameOver.
			switch(randomKick){
				case 0:
					mainCharacter.GetComponent<Character>().head = true;
					break;
				case 1:
					mainCharacter.GetComponent<Character>().shoulder = true;
					break;
				case 2:
					mainCharacter.GetComponent<Character>().knee = true;
					break;
				case 3:
					mainCharacter.GetComponent<Character>().foot = true;
					break;
				default:
					break;
			}
		}
	}
	
	// Movement pausing.
	void PauseOn(){
		
		// Freezes the ball, picks a new kick and leaves this object's collider enabled for the
		// next tap.
		mainBall.GetComponent<BallRandomRotate>().pause = true;
		
		// Disable collider from GM.
		collider2D.enabled = false;
		
		// Disable gravity.
		mainBall.GetComponent<BallRandomRotate>().pause = true;
		
		randomKick = Random.Range(0,4);
		
		// Enable colliders.
		collider2D.enabled = true;
		
		// Update Balls.
		mainBallCircle.renderer.enabled = false;
		
		character[0].collider2D.enabled = false;
		character[1].collider2D.enabled = false;
		character[2].collider2D.enabled = false;
		character[3].collider2D.enabled = false;
		
	}
	
	void PauseOff(){
		
		// Resumes play with the same 590 upward push and foot pose as the first tap.
		mainBall.GetComponent<BallRandomRotate>().pause = false;
		
		mainBall.rigidbody2D.AddForce(new Vector2(0,590));
		
		mainCharacter.GetComponent<Character>().foot = true;
		
	}
	
	void GameOver(){
		
		gameState = State.GameOver;
		
		mainBallCircle.renderer.enabled = false;
		
		// Saves this round's score and kicks for the game-over scene, and raises the stored best
		// only if it was beaten.
		PlayerPrefs.SetInt("KickItUpScore",int.Parse(nScore.text));
		PlayerPrefs.SetInt("KickItUpKick",int.Parse(nKick.text));
		
		if(int.Parse(nScore.text) > PlayerPrefs.GetInt("KickItUpHightScore",0) ){
			
			PlayerPrefs.SetInt("KickItUpHightScore",int.Parse(nScore.text));
			
		}
		
		PlayerPrefs.Save();
		
		// With the walls and the ball's collider off, the sideways push of 900 (to the left when
		// charRotateLeft) meets nothing.
		rightWall.collider2D.enabled = false;
		leftWall.collider2D.enabled = false;
		
		mainBall.collider2D.enabled = false;
		mainBall.rigidbody2D.AddForce( new Vector2((charRotateLeft == true) ? -900:900,0) );
		
		StartCoroutine("gameOver");
		
	}
	
	void animateCircle(){
				
		// Re-enables taps on every BallDown frame; OnMouseDown turns the collider off again.
		collider2D.enabled = true;
		
		if(mainBall.transform.position.y < timeLine[randomKick] + 3){
			if(mainBall.transform.position.y > timeLine[randomKick]){
				
				mainBallCircle.renderer.enabled = true;
			
				// Scale is 0.28 + max(y - target - 1, 0)/3. With target 2 and the ball at 4.5 it
				// is 0.78, dropping to 0.28 at 1 above the target.
				mainBallCircle.transform.localScale = new Vector3(0.28f + (mainBall.transform.position.y - timeLine[randomKick] - 1 > 0 ? mainBall.transform.position.y - timeLine[randomKick] - 1 : 0)/3, 0.28f + (mainBall.transform.position.y - timeLine[randomKick] - 1 > 0 ? mainBall.transform.position.y - timeLine[randomKick] - 1 : 0)/3, 1);
				
			} else {
				mainBallCircle.renderer.enabled = false;
			}
		} else {
			mainBallCircle.renderer.enabled = false;
		}
	}
	
	void Update () {
	
		// Each one-shot state is replaced before its handler runs, so PauseOn and PauseOff fire
		// once.
		switch(gameState){
			case State.PauseOn:
				gameState = State.Wait;
				PauseOn();
		break;
			case State.PauseOff:
				gameState = State.BallUp;
				PauseOff();
		break;
			case State.BallUp:
				mainBallCircle.renderer.enabled = false;
				// Enters BallDown only while the ball is falling and still above 7.2.
				if(mainBall.rigidbody2D.velocity.y < 0){
					if(mainBall.transform.position.y > 7.2f){
						gameState = State.BallDown;
					}
				}
		break;
			case State.BallDown:
				if(mainBall.transform.position.y < timeLine[randomKick] + 3){
					if(mainBall.transform.position.y > timeLine[randomKick] - correctTimeLine){
						
						// Color ball.
		
						if(mainBall.transform.position.y > timeLine[randomKick]){
							// The divisor reduces to 3, so the tint runs from red to green over 3
							// units; a ball 1.5 above the target is halfway.
							mainBall.GetComponent<SpriteRenderer>().color = Color.Lerp(new Color(1,0,0,1), new Color(0,1,0,1), (mainBall.transform.position.y - timeLine[randomKick]) / (timeLine[randomKick] + 3 - timeLine[randomKick]));
							
							mainBallCircle.GetComponent<SpriteRenderer>().color = Color.Lerp(new Color(1,0,0,1), new Color(0,1,0,1), (mainBall.transform.position.y - timeLine[randomKick]) / (timeLine[randomKick] + 3 - timeLine[randomKick]));
						}
						
					} else {
						mainBall.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
						
						// Outside the window the tint resets, and a ball at or below 1.65 ends the
						// round.
						if(mainBall.transform.position.y <= 1.65f){
							GameOver();
						}
					}
				} else {
					mainBall.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
					
					if(mainBall.transform.position.y <= 1.65f){
						GameOver();
					}
				}
		break;
			case State.NextStep:
				mainBall.GetComponent<SpriteRenderer>().color = new Color(255,255,255,255);
				
				NextStep();
		break;
			case State.GameOver:
		break;
			default:
			break;
		}
		
		if(gameState == State.BallDown){
			animateCircle();
		}
		
	}
	
	/// <summary>
	/// Slides both walls 0.4 × deltaTime per step: left until leftWall reaches x = -1.85 when
	/// charRotateLeft, otherwise right until -0.75.
	/// </summary>
	IEnumerator moveWall(){
		
		if( charRotateLeft ){
			
			while(leftWall.transform.position.x > -1.85f){
				
				leftWall.transform.position = new Vector3(leftWall.transform.position.x - 0.1f*Time.deltaTime*4, 5, 1);
				rightWall.transform.position = new Vector3(rightWall.transform.position.x - 0.1f*Time.deltaTime*4, 5, 1);
				
				yield return new WaitForSeconds(0.0001f);
			}
			
		} else {
			
			while(leftWall.transform.position.x < -0.75f){
				
				leftWall.transform.position = new Vector3(leftWall.transform.position.x + 0.1f*Time.deltaTime*4, 5, 1);
				rightWall.transform.position = new Vector3(rightWall.transform.position.x + 0.1f*Time.deltaTime*4, 5, 1);
				
				yield return new WaitForSeconds(0.0001f);
			}
			
		}
		
		yield return null;
	}
	
	IEnumerator gameOver(){
		
		yield return new WaitForSeconds(2);
		Application.LoadLevel("gameover");
		
		yield return null;
	}
}
