/*
 * Mirrors this object's renderer visibility onto the pause dialog, checking it every frame. When
 * the renderer turns on, it shows and enables the quit, back and music buttons and their text
 * meshes, then sets the game state to PauseOn. When the renderer turns off, it hides them and sets
 * the state to PauseOff.
 */
using UnityEngine;

public class DlgPause : MonoBehaviour {

    public GameObject BQuit;
    public GameObject BBack;
    public GameObject TQuit;
    public GameObject TBack;

    /******** Music ***********/
    public GameObject BMusic;

    public GameObject gameManager;
    /// <summary>
    /// Holds whether the dialog is currently shown, so each show or hide runs once per renderer
    /// change rather than every frame.
    /// </summary>
    bool dlgActivate;

    void Start()
    {
    }
	
	// Update is called once per frame
	void Update () {
        if (renderer.enabled && !dlgActivate)
        {
            dlgActivate = true;
            gameManager.GetComponent<GameManager>().gameState = GameManager.State.PauseOn;
            collider2D.enabled = true;
            BQuit.renderer.enabled = true;
            TQuit.GetComponent<MeshRenderer>().enabled = true;
            BQuit.collider2D.enabled = true;
            BBack.renderer.enabled = true;
            TBack.GetComponent<MeshRenderer>().enabled = true;
            BBack.collider2D.enabled = true;
            BMusic.renderer.enabled = true;
            BMusic.collider2D.enabled = true;
        }
        else if (!renderer.enabled && dlgActivate)
        {
            dlgActivate = false;
            collider2D.enabled = false;
            BQuit.renderer.enabled = false;
            TQuit.GetComponent<MeshRenderer>().enabled = false;
            BQuit.collider2D.enabled = false;
            BBack.renderer.enabled = false;
            TBack.GetComponent<MeshRenderer>().enabled = false;
            BBack.collider2D.enabled = false;
            BMusic.renderer.enabled = false;
            BMusic.collider2D.enabled = false;
            // The state is switched back only after every button is hidden and its collider
            // disabled.
            gameManager.GetComponent<GameManager>().gameState = GameManager.State.PauseOff;
        }
	}
}
